namespace Reason.rsEngine
{
    // Stand-in for the hidden string table: each id gives "#" + the id, decoded from nothing.
    internal static class StringCipher
    {
        internal static string Get(int id) => "#" + id;
    }
}
