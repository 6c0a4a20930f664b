using System.Windows.Forms;
using Reason.rsEngine;
using SubscriptionStatuses = Reason.rsUtils.SubscriptionManager.SubscriptionStatuses;

namespace Reason.rsUI
{
    /// <summary>Activation: the subscription code the user enters is validated (and registered to this device) with
    /// the API; the dialog closes with OK only when the API answers that it is paid.</summary>
    internal class frmSubscriptionActivate : frmMessageBox
    {
        private readonly TextBox txtCode = new TextBox { Width = 380 };

        internal frmSubscriptionActivate()
            : base("Enter your subscription code:", "Activate subscription", MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "Activate", 0, 0, null)
        {
            addControl(txtCode);
            txtCode.Text = rsUtils.SubscriptionManager.getSubscriptionCode();
            ActiveControl = txtCode;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                bool password;
                // The code is kept as this device's only once the API answers that it is paid.
                SubscriptionStatuses status = rsUtils.SubscriptionManager.validateSubscription(txtCode.Text.Trim(), out password, false);
                if (status == SubscriptionStatuses.Registered) rsUtils.SubscriptionManager.validateSubscription(txtCode.Text.Trim(), out password, true);
                else
                {
                    e.Cancel = true;
                    Manager.ShowMsgBox(this, "The subscription code is not active (" + status + ").", Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Warning, false);
                }
            }
            base.OnFormClosing(e);
        }
    }
}
