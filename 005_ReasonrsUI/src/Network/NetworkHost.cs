using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Network
{
    /// <summary>
    /// One device of the local network that NetworkInterface's scan found. updateInfoFromSNMP loads its details:
    /// the SNMP system values (an SNMPv1 get with the community "public"), the UPnP description its SSDP answer
    /// points at, and which remote-access ports it has open. A device with Telnet open is a high risk, one with
    /// FTP, remote desktop or VNC open a medium one.
    /// </summary>
    internal class NetworkHost
    {
        internal enum HostTypes { Unknown, Router, TV, XBox, GameConsole, SmartHome, ComputerMac, ComputerWindows, Desktop, Laptop, Tablet, Mobile, Computer, Amazon, NetworkDrive, Printer, Music }

        /// <summary>The device element of a UPnP description.</summary>
        internal class UPnPDevice
        {
            internal string DeviceType = "", FriendlyName = "", Manufacturer = "", ManufacturerURL = "", ModelName = "", ModelNumber = "", ModelURL = "", SerialNumber = "", UDN = "";
        }

        private static readonly int[] HighRiskPorts = { 23 }, MediumRiskPorts = { 21, 3389, 5900 };

        internal IPAddress IPAddress;
        internal string MACAddress, MACManufacturer = "", NetBiosName = "", PublicIPAddress = "", SNMPDescription = "", SNMPContact = "", SNMPName = "", SNMPLocation = "";
        internal bool IsLocalHost, IsGatewayHost, Loaded;
        internal ScanObject.Risks Risk = ScanObject.Risks.Unknown;
        internal List<int> Ports = new List<int>();
        internal UPnPUtils.UPnPSSDP UPnPSSDP;
        internal UPnPDevice UPnPObject;

        internal NetworkHost(IPAddress ipAddress, byte[] macAddress)
        {
            IPAddress = ipAddress;
            MACAddress = macAddress == null ? "" : string.Join(":", macAddress.Select(b => b.ToString("X2")));
            NetBiosName = NetUtils.getHostName(ipAddress.ToString()) ?? "";
        }

        internal string DisplayName => first(UPnPObject?.FriendlyName, SNMPName, NetBiosName, IPAddress.ToString());
        internal string DisplayManufacturer => first(UPnPObject?.Manufacturer, MACManufacturer);
        internal string DisplayModel => first(((UPnPObject?.ModelName ?? "") + " " + (UPnPObject?.ModelNumber ?? "")).Trim());

        internal HostTypes HostType
        {
            get
            {
                if (IsGatewayHost) return HostTypes.Router;
                string s = ((UPnPObject?.DeviceType ?? "") + " " + DisplayName + " " + DisplayModel + " " + SNMPDescription).ToLowerInvariant();
                foreach (var kind in new[] { ("xbox", HostTypes.XBox), ("playstation", HostTypes.GameConsole), ("nintendo", HostTypes.GameConsole), ("internetgatewaydevice", HostTypes.Router),
                    ("router", HostTypes.Router), ("printer", HostTypes.Printer), ("ipad", HostTypes.Tablet), ("tablet", HostTypes.Tablet), ("iphone", HostTypes.Mobile), ("android", HostTypes.Mobile),
                    ("macbook", HostTypes.ComputerMac), ("imac", HostTypes.ComputerMac), ("windows", HostTypes.ComputerWindows), ("laptop", HostTypes.Laptop), ("desktop", HostTypes.Desktop),
                    ("amazon", HostTypes.Amazon), ("echo", HostTypes.Amazon), ("nas", HostTypes.NetworkDrive), ("synology", HostTypes.NetworkDrive), ("sonos", HostTypes.Music),
                    ("speaker", HostTypes.Music), ("tv", HostTypes.TV), ("mediarenderer", HostTypes.TV), ("hue", HostTypes.SmartHome), ("nest", HostTypes.SmartHome) })
                    if (s.Contains(kind.Item1)) return kind.Item2;
                return IsLocalHost ? HostTypes.Computer : HostTypes.Unknown;
            }
        }

        /// <summary>Loads the SNMP values, the UPnP description and the open ports, and rates the risk.</summary>
        internal void updateInfoFromSNMP()
        {
            try
            {
                List<string> values = snmpGet();
                if (values.Count >= 4) { SNMPDescription = values[0]; SNMPContact = values[1]; SNMPName = values[2]; SNMPLocation = values[3]; }
                try { if (UPnPSSDP?.Location != null) UPnPObject = readDescription(UPnPSSDP.Location); }
                catch (WebException) { }
                Ports = HighRiskPorts.Concat(MediumRiskPorts).Where(isOpen).ToList();
                Risk = Ports.Intersect(HighRiskPorts).Any() ? ScanObject.Risks.High : Ports.Count > 0 ? ScanObject.Risks.Medium : ScanObject.Risks.Safe;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkHost", "updateInfoFromSNMP", IPAddress.ToString(), ex);
            }
            Loaded = true;
        }

        private static string first(params string[] values) => values.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";

        private bool isOpen(int port)
        {
            using (TcpClient client = new TcpClient())
            {
                try { return client.ConnectAsync(IPAddress, port).Wait(200) && client.Connected; }
                catch (AggregateException) { return false; }
            }
        }

        /// <summary>sysDescr, sysContact, sysName and sysLocation; empty when the device does not answer.</summary>
        private List<string> snmpGet()
        {
            List<byte> varbinds = new List<byte>();
            foreach (byte leaf in new byte[] { 1, 4, 5, 6 })
                varbinds.AddRange(tlv(0x30, tlv(0x06, new byte[] { 0x2B, 6, 1, 2, 1, 1, leaf, 0 }).Concat(new byte[] { 5, 0 }).ToArray()));
            byte[] pdu = tlv(0xA0, new byte[] { 2, 1, 1, 2, 1, 0, 2, 1, 0 }.Concat(tlv(0x30, varbinds.ToArray())).ToArray());
            byte[] message = tlv(0x30, new byte[] { 2, 1, 0 }.Concat(tlv(0x04, Encoding.ASCII.GetBytes("public"))).Concat(pdu).ToArray());
            List<string> found = new List<string>();
            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 500;
                udp.Send(message, message.Length, new IPEndPoint(IPAddress, 161));
                IPEndPoint from = null;
                try { byte[] answer = udp.Receive(ref from); readStrings(answer, 0, answer.Length, found); }
                catch (SocketException) { }
            }
            return found.Skip(1).ToList();
        }

        private static byte[] tlv(byte tag, byte[] content) => new[] { tag, (byte)content.Length }.Concat(content).ToArray();

        /// <summary>The OCTET STRING values of a BER message, in order (the community first).</summary>
        private static void readStrings(byte[] b, int start, int end, List<string> found)
        {
            for (int i = start; i + 1 < end;)
            {
                byte tag = b[i];
                int length = b[i + 1], at = i + 2;
                if (length > 0x80) { int n = length & 0x7F; length = 0; while (n-- > 0) length = length * 256 + b[at++]; }
                if (tag == 0x30 || (tag & 0xE0) == 0xA0) readStrings(b, at, Math.Min(end, at + length), found);
                else if (tag == 0x04) found.Add(Encoding.UTF8.GetString(b, at, Math.Min(length, end - at)));
                i = at + length;
            }
        }

        private static UPnPDevice readDescription(Uri location)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(location);
            request.Timeout = 2000;
            using (WebResponse response = request.GetResponse())
            {
                XElement device = XDocument.Load(response.GetResponseStream()).Descendants().FirstOrDefault(e => e.Name.LocalName == "device");
                Func<string, string> value = name => device?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value.Trim() ?? "";
                return new UPnPDevice
                {
                    DeviceType = value("deviceType"), FriendlyName = value("friendlyName"), Manufacturer = value("manufacturer"), ManufacturerURL = value("manufacturerURL"),
                    ModelName = value("modelName"), ModelNumber = value("modelNumber"), ModelURL = value("modelURL"), SerialNumber = value("serialNumber"), UDN = value("UDN")
                };
            }
        }
    }
}
