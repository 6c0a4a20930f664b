using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI
{
    /// <summary>Tells that the subscription has expired; Renew opens the renewal page.</summary>
    internal class frmRegisteredExpired : frmMessageBox
    {
        internal frmRegisteredExpired()
            : base("<b>Your subscription has expired.</b><p>Your computer is no longer protected. Renew your subscription to keep real-time protection and threat removal.</p>",
                   "Subscription expired", MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.Warning, true, "Renew", 0, 0, null)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK) Manager.OpenWebPage(true, "renew", "expired");
            base.OnFormClosed(e);
        }
    }
}
