/*
 * Adds a private void, no-argument delegate type to the partial ctlFeature_Home user control.
 */
namespace Reason.rsUI.Features
{
    using System.Windows.Forms;
    using Reason.rsUI.Managers;

    public partial class ctlFeature_Home : UserControl
    {
        private delegate void DelegateScanComplete();
    }
}
