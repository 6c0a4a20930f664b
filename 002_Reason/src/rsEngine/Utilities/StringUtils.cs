namespace Reason.rsEngine.Utilities
{
    internal static partial class StringUtils
    {
        internal static bool IsNullOrEmpty(string text) => string.IsNullOrEmpty(text);

        internal static bool IsNotNullNorEmpty(string text) => !string.IsNullOrEmpty(text);
    }
}
