// Stand-ins for the hidden string tables the UI reads (each accessor returns "#" + the id, decoded from nothing).
namespace Reason.rsUI
{
    internal static class Strings
    {
        internal static string Get(int id) => "#" + id;
    }

    internal static class CommonRs
    {
        internal const string _STRING_SLASH = "/", _STRING_PARENTHARIGHT = ")";

        internal static class LANGUAGEPACK
        {
            internal static string MessageText(int id) => "#" + id;
        }
    }

    internal static class Protection
    {
        internal static class StringTable
        {
            internal static string Get(int id) => "#" + id;
        }
    }

    internal static class HiddenStringExtensions
    {
        internal static string xD(this int id) => "#" + id;
    }
}

namespace PRyNfW6mjuaTGj2S0j
{
    internal static class x2e4SAFyXo7xT4t2H1
    {
        internal static string MY5Ftdox5e(int id) => "#" + id;
    }
}

namespace Reason.rsUI.X4vckRISblwYfhcLu1
{
    internal static class yMs8kGHnxK8u8PsnAJ
    {
        internal static string T7RqwJxmx0(int id) => "#" + id;
    }
}
