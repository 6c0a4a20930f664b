using System;

namespace Reason.rsEngine
{
    /// <summary>The encoding of setting values: StringCrypt's AES and Base64, uncompressed.</summary>
    internal static partial class StringCrypt
    {
        internal static string es(string text)
        {
            return e(text, false);
        }

        /// <summary>Reverses es; "" for an empty value or one that was not encoded by es (changed by hand).</summary>
        internal static string ds(string text)
        {
            try { return string.IsNullOrEmpty(text) ? "" : d(text); }
            catch (Exception) { return ""; }
        }
    }
}
