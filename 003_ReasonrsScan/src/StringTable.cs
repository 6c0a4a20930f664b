namespace Strings
{
    /// <summary>Stand-in for the hidden string table: it decodes nothing and answers "#" + the string's id.</summary>
    internal static class StringTable
    {
        internal static object obTWD4sLqH(int id)
        {
            return "#" + id;
        }
    }
}
