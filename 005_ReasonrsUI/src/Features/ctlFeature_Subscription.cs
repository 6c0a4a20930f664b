using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The subscription page of the support area: the device's subscription status, its code and the days
    /// left, above the purchase / activate choices of ctlFeature_SubscriptionActivate.
    /// </summary>
    internal class ctlFeature_Subscription : UserControl
    {
        private readonly Label lblStatus = new Label();
        private readonly ctlFeature_SubscriptionActivate ctlActivate = new ctlFeature_SubscriptionActivate();

        internal ctlFeature_Subscription()
        {
            try
            {
                DoubleBuffered = true;
                BackColor = Color.White;
                lblStatus.Font = FontTable.FontDefault;
                lblStatus.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblStatus.Dock = DockStyle.Top;
                lblStatus.Height = 70;
                lblStatus.Padding = new Padding(20, 10, 20, 0);
                ctlActivate.Dock = DockStyle.Fill;
                Controls.Add(ctlActivate);
                Controls.Add(lblStatus);
                showStatus();
                Program.SubscriptionUpdateEvent += onSubscriptionUpdate;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Subscription", "ctlFeature_Subscription", "", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Program.SubscriptionUpdateEvent -= onSubscriptionUpdate;
            base.Dispose(disposing);
        }

        private void showStatus()
        {
            string code = rsUtils.SubscriptionManager.getSubscriptionCode_forDisplay();
            rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();
            int days = status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial ? rsUtils.SubscriptionManager.getTrialDaysRemaining() : rsUtils.SubscriptionManager.getSubscriptionDaysRemaining();
            lblStatus.Text = LanguageManager.GetString("UI_INTERFACE_SUBSCRIPTION_STATUS", "Status") + ": " + status
                + (code.Length > 0 ? Environment.NewLine + LanguageManager.GetString("UI_INTERFACE_SUBSCRIPTION_CODE", "Subscription code") + ": " + code : "")
                + (days > 0 ? Environment.NewLine + LanguageManager.GetString("UI_INTERFACE_SUBSCRIPTION_DAYS", "Days remaining") + ": " + days : "");
        }

        private void onSubscriptionUpdate()
        {
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(showStatus));
        }
    }
}
