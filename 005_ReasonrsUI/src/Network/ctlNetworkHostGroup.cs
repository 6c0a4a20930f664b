using System.Drawing;
using System.Windows.Forms;
using Reason.rsUICtls;

namespace Reason.rsUI.Network
{
    /// <summary>The title row of a group of hosts in the network check's list (this computer, the gateway, the devices).</summary>
    internal class ctlNetworkHostGroup : UserControl
    {
        private readonly Label lblTitle = new Label { AutoSize = true, Location = new Point(30, 14), Font = FontTable.FontDefaultBold, ForeColor = ColorTable.ColorFaceOnWhiteDefault };
        private readonly Label lblSubTitle = new Label { AutoSize = true, Location = new Point(30, 34), Font = FontTable.FontSmall, ForeColor = ColorTable.ColorFaceOnWhiteLight };

        internal ctlNetworkHostGroup(string title, string subTitle)
        {
            BackColor = Color.White;
            Margin = Padding.Empty;
            Size = new Size(560, subTitle.Length > 0 ? 54 : 40);
            lblTitle.Text = title;
            lblSubTitle.Text = subTitle;
            Controls.Add(lblTitle);
            if (subTitle.Length > 0) Controls.Add(lblSubTitle);
        }

        internal void SetTitle(string title) => lblTitle.Text = title;

        /// <summary>Takes the list's width (less its scroll bar) when it is added to it.</summary>
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) Width = Parent.ClientSize.Width - 14;
        }
    }
}
