using System;

namespace Reason.rsEngine.Utilities
{
    internal static partial class StringUtils
    {
        /// <summary>A byte count for display in the largest unit it reaches: 512 B, 1.5 KB, 2.25 MB (two decimals at most).</summary>
        internal static string FormatBytes(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = bytes;
            int unit = 0;
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1) { value /= 1024; unit++; }
            return value.ToString(unit == 0 ? "0" : "0.##") + " " + units[unit];
        }
    }
}
