using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.Network
{
    /// <summary>The details of a network device, with its picture; the user can exclude the device from the risk
    /// rating (an exclusion of its MAC address) or take it back.</summary>
    internal class frmNetworkHost : frmMessageBox
    {
        private readonly NetworkHost host;
        private bool changed;

        internal frmNetworkHost(NetworkHost networkHost, Image image)
            : base(details(networkHost), networkHost.DisplayName, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 0, image)
        {
            host = networkHost;
            CheckBox exclude = new CheckBox { Text = "Exclude this device from the risk rating", AutoSize = true, Checked = Exclusions.isExcluded(exclusion()) };
            exclude.CheckedChanged += (s, e) =>
            {
                if (exclude.Checked) Exclusions.addExclusion(exclusion()); else Exclusions.removeExclusion(exclusion());
                changed = true;
            };
            addControl(exclude);
        }

        /// <summary>True when the user changed the device's exclusion.</summary>
        internal bool HostChanged() => changed;

        private Exclusions.Exclusion exclusion() => new Exclusions.Exclusion(ScanDetectionObject.ObjectTypes.DNSName, host.MACAddress);

        private static string details(NetworkHost h)
        {
            string html = "<table>";
            foreach (string[] row in new[] { new[] { "IP address", h.IPAddress.ToString() }, new[] { "MAC address", h.MACAddress }, new[] { "Name", h.NetBiosName }, new[] { "Manufacturer", h.DisplayManufacturer },
                new[] { "Model", h.DisplayModel }, new[] { "Type", h.HostType.ToString() }, new[] { "Open ports", string.Join(", ", h.Ports) }, new[] { "Risk", h.Risk.ToString() }, new[] { "Description", h.SNMPDescription }, new[] { "Location", h.SNMPLocation } })
                if (!string.IsNullOrEmpty(row[1])) html += "<tr><td><b>" + row[0] + "</b></td><td>" + System.Net.WebUtility.HtmlEncode(row[1]) + "</td></tr>";
            return html + "</table>";
        }
    }
}
