using System.Windows.Forms;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    /// <summary>The uninstaller's prompts: scan first, scan done, restart needed, or confirm the uninstall.</summary>
    internal class frmPreUninstall : frmMessageBox
    {
        internal frmPreUninstall(ConfigurationManager.PreUninstallActions action)
            : base(action == ConfigurationManager.PreUninstallActions.PreScan ? "Before you uninstall, scan your computer so that no threat is left behind."
                 : action == ConfigurationManager.PreUninstallActions.PostScan ? "The scan is complete. You can now uninstall the program."
                 : action == ConfigurationManager.PreUninstallActions.PreReboot ? "Restart your computer to finish removing the threats, then uninstall the program."
                 : "Do you want to uninstall the program? Your computer will no longer be protected.",
                   "Uninstall", action == ConfigurationManager.PreUninstallActions.PostScan ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel,
                   MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, action == ConfigurationManager.PreUninstallActions.Uninstall, "", 0, 0, null)
        {
        }
    }
}
