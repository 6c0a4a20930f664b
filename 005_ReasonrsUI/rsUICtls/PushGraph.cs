using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Reason.rsUICtls.BaseControls
{
    /// <summary>
    /// A scrolling line graph: each value pushed onto a line enters at the right edge and moves left by
    /// LineInterval pixels per push; the line keeps as many values as fit across the graph.
    /// Values are scaled between the minimum and maximum (MinPeekMagnitude/MaxPeekMagnitude, also named
    /// MinYValue/MaxYValue and MaxValue); AutoAdjustPeek sets the maximum from the values shown.
    /// </summary>
    public class PushGraph : Control
    {
        public class LineHandle
        {
            internal readonly List<double> Values = new List<double>();
            public string Name { get; set; }
            public Color Color { get; set; }
            public float Thickness { get; set; } = 1;
            public float LineThickness { get => Thickness; set => Thickness = value; }
        }

        /// <summary>A text drawn over the graph at Location (Name finds it again).</summary>
        public class OverlayLabel
        {
            public string Name { get; set; }
            public string Text { get; set; }
            public Color TextColor { get; set; }
            public Font TextFont { get; set; }
            public Point Location { get; set; }
        }

        readonly List<LineHandle> lines = new List<LineHandle>();
        int pushes;

        public PushGraph()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public List<OverlayLabel> OverlayLabels { get; } = new List<OverlayLabel>();
        public double MaxValue { get; set; } = 100;
        public double MinValue { get; set; }
        public int MaxPeekMagnitude { get => (int)MaxValue; set => MaxValue = value; }
        public int MinPeekMagnitude { get => (int)MinValue; set => MinValue = value; }
        public double MaxYValue { get => MaxValue; set => MaxValue = value; }
        public double MinYValue { get => MinValue; set => MinValue = value; }
        public bool AutoAdjustPeek { get; set; }
        /// <summary>Headroom over the largest value shown when AutoAdjustPeek is on (0.2 = 20 %).</summary>
        public double AutoAdjustPeekScaler { get; set; }
        /// <summary>Pixels between two values.</summary>
        public ushort LineInterval { get; set; } = 5;
        public int ValueSpacing { get => LineInterval; set => LineInterval = (ushort)value; }
        /// <summary>The most values a line keeps; 0 keeps as many as fit across the graph.</summary>
        public int MaxY { get; set; }
        /// <summary>Pixels between grid lines.</summary>
        public ushort GridSize { get; set; } = 10;
        public int TickLineSpacing { get => GridSize; set => GridSize = (ushort)value; }
        public bool ShowGrid { get; set; } = true;
        public bool HasTickLines { get => ShowGrid; set => ShowGrid = value; }
        public Color GridColor { get; set; } = ColorTable.ColorSeparatorDefault;
        /// <summary>Fill of the plot area (BackColor when empty); DisplayPrimaryBackgroundGradient fades it into BackColor downwards.</summary>
        public Color BackgroundColor { get; set; }
        public bool DisplayPrimaryBackgroundGradient { get; set; }
        public bool ShowFrame { get; set; }
        public bool ShowLabels { get; set; }
        public string MaxLabel { get; set; } = "";
        public string MinLabel { get; set; } = "";
        public Color TextColor { get; set; } = ColorTable.ColorFaceOnWhiteLight;
        /// <summary>Anti-aliased lines.</summary>
        public bool HighQuality { get; set; }
        /// <summary>True: joins a line's values; false draws only the values as dots.</summary>
        public bool LinkGraphs { get; set; } = true;
        /// <summary>Pixels left free above the plot area.</summary>
        public int TopMargin { get; set; }
        /// <summary>The plot area is never drawn smaller than these.</summary>
        public int MinDrawingHeight { get; set; }
        public int MinDrawingWidth { get; set; }
        /// <summary>True: a resize trims the values kept to the new width at once (else at the next push).</summary>
        public bool ScrollableAreaWidthAutoDetect { get; set; }

        public LineHandle AddLine(string name, Color color)
        {
            var line = new LineHandle { Name = name, Color = color };
            lines.Add(line);
            return line;
        }

        public LineHandle AddLineSeries(string name, Color color) => AddLine(name, color);
        public LineHandle AddContinuousLine(string name, Color color) => AddLine(name, color);

        /// <summary>Pushes a value onto the named line (a name no line has means the first line).</summary>
        public void Push(double value, string lineName)
        {
            var line = lines.FirstOrDefault(l => l.Name == lineName) ?? lines.FirstOrDefault();
            if (line == null) return;
            line.Values.Add(value);
            int keep = Capacity;
            if (line.Values.Count > keep) line.Values.RemoveRange(0, line.Values.Count - keep);
            pushes++;
            if (AutoAdjustPeek)
            {
                double top = lines.SelectMany(l => l.Values).DefaultIfEmpty(MinValue).Max();
                MaxValue = Math.Max(MinValue + 1, top * (1 + AutoAdjustPeekScaler));
            }
        }

        /// <summary>Pushes a value and repaints.</summary>
        public void UpdateGraph(double value, string lineName) { Push(value, lineName); Invalidate(); }
        public void switchto(double value, string lineName) => UpdateGraph(value, lineName);
        public void UpdateGraph() => Invalidate();

        int Capacity => MaxY > 0 ? MaxY : PlotArea.Width / Math.Max(1, (int)LineInterval) + 2;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (ScrollableAreaWidthAutoDetect)
                foreach (var l in lines.Where(l => l.Values.Count > Capacity)) l.Values.RemoveRange(0, l.Values.Count - Capacity);
        }

        Rectangle PlotArea => new Rectangle(0, TopMargin, Math.Max(MinDrawingWidth, ClientSize.Width), Math.Max(MinDrawingHeight, ClientSize.Height - TopMargin));

        /// <summary>The y pixel of a value in the plot area.</summary>
        float Y(double value, Rectangle plot)
        {
            double range = Math.Max(1e-9, MaxValue - MinValue);
            double f = Math.Max(0, Math.Min(1, (value - MinValue) / range));
            return (float)(plot.Bottom - 1 - f * (plot.Height - 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            var plot = PlotArea;
            if (!BackgroundColor.IsEmpty)
                using (Brush b = DisplayPrimaryBackgroundGradient && plot.Height > 0
                    ? new LinearGradientBrush(plot, BackgroundColor, BackColor, LinearGradientMode.Vertical)
                    : (Brush)new SolidBrush(BackgroundColor))
                    g.FillRectangle(b, plot);
            if (ShowGrid && GridSize > 0)
                using (var p = new Pen(GridColor))
                {
                    int shift = pushes * LineInterval % GridSize;
                    for (int x = plot.Right - 1 - shift; x >= plot.Left; x -= GridSize) g.DrawLine(p, x, plot.Top, x, plot.Bottom);
                    for (int y = plot.Bottom - 1; y >= plot.Top; y -= GridSize) g.DrawLine(p, plot.Left, y, plot.Right, y);
                }
            g.SmoothingMode = HighQuality ? SmoothingMode.AntiAlias : SmoothingMode.None;
            foreach (var line in lines)
            {
                var points = line.Values.Select((v, i) => new PointF(plot.Right - 1 - (line.Values.Count - 1 - i) * LineInterval, Y(v, plot))).ToArray();
                using (var p = new Pen(line.Color, line.Thickness))
                using (var b = new SolidBrush(line.Color))
                {
                    if (LinkGraphs && points.Length > 1) g.DrawLines(p, points);
                    else foreach (var pt in points) g.FillEllipse(b, pt.X - line.Thickness, pt.Y - line.Thickness, 2 * line.Thickness, 2 * line.Thickness);
                }
            }
            if (ShowLabels)
                using (var b = new SolidBrush(TextColor))
                {
                    g.DrawString(MaxLabel, Font, b, plot.Left + 2, plot.Top + 2);
                    g.DrawString(MinLabel, Font, b, plot.Left + 2, plot.Bottom - Font.Height - 2);
                }
            foreach (var label in OverlayLabels.Where(l => !string.IsNullOrEmpty(l.Text)))
                using (var b = new SolidBrush(label.TextColor.IsEmpty ? TextColor : label.TextColor))
                    g.DrawString(label.Text, label.TextFont ?? Font, b, label.Location);
            if (ShowFrame) using (var p = new Pen(GridColor)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }
    }
}
