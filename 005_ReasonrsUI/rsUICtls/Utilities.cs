using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Reason.rsUICtls
{
    public static class Globals
    {
        /// <summary>Whether the screens show their tooltips; the library has no switch that turns them off.</summary>
        public static bool isToolTipEnabled() => true;
    }

    public static class ExceptionUI
    {
        /// <summary>Records a screen's exception on the trace listeners without interrupting the user.</summary>
        public static void sHandle(string applicationPath, string origin, string message, string details, Exception exception) =>
            Trace.TraceError("{0} {1} {2} {3} [{4}]", origin, message, details, exception, applicationPath);
    }

    public static class Images
    {
        /// <summary>The 16x16 icon the shell associates with a file.</summary>
        public static Image CreateIcon(string filePath)
        {
            using (var icon = Icon.ExtractAssociatedIcon(filePath)) return CreateIcon(icon);
        }

        public static Image CreateIcon(Icon icon)
        {
            using (var full = icon.ToBitmap()) return new Bitmap(full, 16, 16);
        }
    }

    public static class GraphicUtils
    {
        [Flags]
        public enum Corners { None = 0, TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8, Left = TopLeft | BottomLeft, Right = TopRight | BottomRight, All = 15 }

        /// <summary>A rectangle whose chosen corners are rounded with arcs of the given diameter (at most the rectangle's size).</summary>
        public static GraphicsPath CreateRoundedRectangle(Rectangle r, int diameter, Corners corners)
        {
            var path = new GraphicsPath();
            int d = Math.Max(0, Math.Min(diameter, Math.Min(r.Width, r.Height)));
            if (d == 0 || corners == Corners.None) { path.AddRectangle(r); return path; }
            void Corner(Corners c, int x, int y, float start, Point square)
            {
                if ((corners & c) != 0) path.AddArc(x, y, d, d, start, 90); else path.AddLine(square, square);
            }
            Corner(Corners.TopLeft, r.Left, r.Top, 180, new Point(r.Left, r.Top));
            Corner(Corners.TopRight, r.Right - d, r.Top, 270, new Point(r.Right, r.Top));
            Corner(Corners.BottomRight, r.Right - d, r.Bottom - d, 0, new Point(r.Right, r.Bottom));
            Corner(Corners.BottomLeft, r.Left, r.Bottom - d, 90, new Point(r.Left, r.Bottom));
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath CreateRoundedRectanglePath(Rectangle r, int diameter, Corners corners) => CreateRoundedRectangle(r, diameter, corners);
        public static GraphicsPath GetRoundRect(Rectangle r, int diameter, Corners corners) => CreateRoundedRectangle(r, diameter, corners);
        public static GraphicsPath drawRoundRectangle(Rectangle r, int diameter, Corners corners) => CreateRoundedRectangle(r, diameter, corners);

        /// <summary>A grey-scale copy of the bitmap.</summary>
        public static Bitmap convertBlackAndWhite(Bitmap bitmap) => Utils.imageProcessUtils.ImageProcessor.ConvertToGrayScale(bitmap);
    }
}

namespace Reason.rsUICtls.Utilities
{
    public static class GraphicCommon
    {
        public static GraphicsPath RoundCorners(Rectangle r, int diameter, GraphicUtils.Corners corners) => GraphicUtils.CreateRoundedRectangle(r, diameter, corners);
    }
}

namespace Reason.rsUICtls.Utils.imageProcessUtils
{
    public static class ImageProcessor
    {
        static Bitmap Apply(Image source, ColorMatrix matrix)
        {
            var result = new Bitmap(source.Width, source.Height);
            using (var g = Graphics.FromImage(result))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        public static Bitmap ConvertToGrayScale(Bitmap source) => Apply(source, new ColorMatrix(new[]
        {
            new[] { .3f, .3f, .3f, 0, 0 }, new[] { .59f, .59f, .59f, 0, 0 }, new[] { .11f, .11f, .11f, 0, 0 },
            new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 },
        }));

        /// <summary>A copy of the bitmap at the given opacity (0-1).</summary>
        public static Bitmap ChangeOpacity(Bitmap source, float opacity) => Apply(source, new ColorMatrix { Matrix33 = opacity });
    }
}

namespace Reason.rsUICtls.Properties
{
    /// <summary>The browser pictures; the blank stand-in image until the art is added.</summary>
    public static class Resources
    {
        public static Bitmap browser_ie => new Bitmap(16, 16);
        public static Bitmap browser_ie_selected => new Bitmap(16, 16);
        public static Bitmap browser_chrome => new Bitmap(16, 16);
        public static Bitmap browser_chrome_selected => new Bitmap(16, 16);
        public static Bitmap browser_firefox => new Bitmap(16, 16);
        public static Bitmap browser_firefox_selected => new Bitmap(16, 16);
        public static Bitmap browser_edge => new Bitmap(16, 16);
        public static Bitmap browser_edge_selected => new Bitmap(16, 16);
    }
}
