
namespace Reason.rsEngine.Utilities
{
    public sealed partial class PEStrings
    {
    }
}
