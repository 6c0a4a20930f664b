using System.Windows.Forms;

namespace Reason.rsUI
{
    /// <summary>Tells that the feature needs a registered subscription; Register (OK) lets the caller lead to the
    /// purchase page and the activation.</summary>
    internal class frmRegisteredRequired : frmMessageBox
    {
        internal frmRegisteredRequired(string source, frmMain.Features feature)
            : base("<b>" + feature + "</b> needs a registered subscription.<p>Register now to use it.</p>", "Registration required",
                   MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, false, "Register", 0, 0, null)
        {
        }
    }
}
