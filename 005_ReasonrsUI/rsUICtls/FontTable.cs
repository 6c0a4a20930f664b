using System.Drawing;

namespace Reason.rsUICtls
{
    /// <summary>The suite's fonts.</summary>
    public static class FontTable
    {
        const string Family = "Segoe UI";
        public static readonly Font FontDefault = new Font(Family, 9F);
        public static readonly Font FontDefaultBold = new Font(Family, 9F, FontStyle.Bold);
        public static readonly Font FontSmall = new Font(Family, 8F);
        public static readonly Font FontButton = new Font(Family, 9.75F);
        public static readonly Font FontListHeader = new Font(Family, 8.25F, FontStyle.Bold);
        public static readonly Font FontHeader = new Font(Family, 14.25F);
        public static readonly Font FontHeaderSmall = new Font(Family, 11.25F);
        public static Font DefaultFont => FontDefault;
        public static Font BoldFont => FontDefaultBold;
        public static Font HeaderFont => FontHeader;
    }
}
