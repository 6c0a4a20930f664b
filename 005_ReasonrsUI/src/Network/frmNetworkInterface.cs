using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Network
{
    /// <summary>Lets the user pick the network adapter the network check scans (the adapters that are up).</summary>
    internal class frmNetworkInterface : frmMessageBox
    {
        private readonly ListBox lstInterfaces = new ListBox { Width = 380, Height = 120 };
        private readonly System.Collections.Generic.List<NetworkInterface> interfaces;

        /// <summary>The adapter chosen; null until OK closes the dialog with one selected.</summary>
        internal NetworkInterface NetworkInterface;

        internal frmNetworkInterface()
            : base(LanguageManager.GetText("NetworkInterface.Text", "Select the network adapter to check:"), LanguageManager.GetText("NetworkInterface.Title", "Network adapter"),
                MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 0, null)
        {
            interfaces = NetworkInterface.getNetworkInterfaces().Where(n => n.NetworkInterfaceBase != null && n.NetworkInterfaceBase.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceBase.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();
            foreach (NetworkInterface ni in interfaces) lstInterfaces.Items.Add(ni.NetworkInterfaceBase.Name + " (" + ni.UnicastIPv4Address + ")");
            if (lstInterfaces.Items.Count > 0) lstInterfaces.SelectedIndex = 0;
            addControl(lstInterfaces);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && lstInterfaces.SelectedIndex >= 0) NetworkInterface = interfaces[lstInterfaces.SelectedIndex];
            base.OnFormClosing(e);
        }
    }
}
