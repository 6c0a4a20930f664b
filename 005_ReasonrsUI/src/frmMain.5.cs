using Reason.rsUI.BaseControls;

namespace Reason.rsUI
{
    internal partial class frmMain : frmBase
    {
    }
}
