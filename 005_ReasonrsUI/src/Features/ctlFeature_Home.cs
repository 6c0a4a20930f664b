using System;
using System.Windows.Forms;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Home : UserControl
	{
		#region Methods
		private void lnkLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Status is read before the license page opens, so the dialog decision uses the
				// status as it was at the time of the click.
				SubscriptionManager.SubscriptionStatuses status = GetSubscriptionStatus();
				OpenLicenseUrl(false, "  .onClickPaymentServices", "  .onClickManageSubsc");
				if (status != SubscriptionManager.SubscriptionStatuses.Active)
					ShowLicenseDialog(Program.ofrmMain);
			}
			catch (Exception ex)
			{
				// Failures are only logged, so a click never throws out of the event handler.
				LogException("", "", "", "", ex);
			}
		}
		#endregion
	}
}
