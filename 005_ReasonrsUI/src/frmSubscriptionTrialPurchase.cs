using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI
{
    /// <summary>Tells a removal-trial user the trial is used up and offers the purchase page (the vendor's web page).</summary>
    internal class frmSubscriptionTrialPurchase : Form
    {
        /// <summary>What the trial ran out of.</summary>
        internal enum Features { Removals, Protection }

        internal frmSubscriptionTrialPurchase(Features feature)
        {
            Text = "Subscription";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 150);
            Label message = new Label { Location = new Point(20, 20), Size = new Size(380, 60), Text = feature == Features.Removals
                ? "Your trial has no removals left. Purchase a subscription to quarantine the detected items."
                : "Your trial has ended. Purchase a subscription to keep your computer protected." };
            Button purchase = new Button { Text = "Purchase", Location = new Point(220, 100), Size = new Size(90, 30) };
            Button close = new Button { Text = "Close", Location = new Point(320, 100), Size = new Size(80, 30), DialogResult = DialogResult.Cancel };
            purchase.Click += (s, e) => { Manager.OpenWebPage(true, "purchase", feature.ToString()); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { message, purchase, close });
            CancelButton = close;
        }
    }
}
