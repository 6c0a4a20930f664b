namespace Reason.rsEngine.X4vckRISblwYfhcLu1
{
    // Stand-in for the hidden string table: each id gives "#" + the id, decoded from nothing.
    internal static class yMs8kGHnxK8u8PsnAJ
    {
        internal static string D75ygOBQH(int id) => "#" + id;
    }
}
