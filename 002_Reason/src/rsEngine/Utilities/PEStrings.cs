using Reason.rsEngine.Lib;

namespace Reason.rsEngine.Utilities
{
    public sealed partial class PEStrings
    {
    }
}
