using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Reason.rsEngine.Utilities
{
    /// <summary>UPnP devices of the local network, found by SSDP (an M-SEARCH to 239.255.255.250:1900 over UDP).</summary>
    public static partial class UPnPUtils
    {
        /// <summary>One device's answer: where its description is and what it runs.</summary>
        public class UPnPSSDP
        {
            public Uri Location;
            public string Server = "";
        }

        /// <summary>The devices that answered within timeout milliseconds, by their IPv4 address.</summary>
        public static Dictionary<string, UPnPSSDP> discoverUPnPSSDPs(IPAddress localAddress, int timeout)
        {
            Dictionary<string, UPnPSSDP> devices = new Dictionary<string, UPnPSSDP>();
            byte[] search = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 2\r\nST: ssdp:all\r\n\r\n");
            try
            {
                using (UdpClient udp = new UdpClient(new IPEndPoint(localAddress ?? IPAddress.Any, 0)))
                {
                    udp.Send(search, search.Length, new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900));
                    for (DateTime end = DateTime.Now.AddMilliseconds(timeout); DateTime.Now < end;)
                    {
                        udp.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                        IPEndPoint from = null;
                        byte[] answer;
                        try { answer = udp.Receive(ref from); }
                        catch (SocketException) { break; }
                        UPnPSSDP device = new UPnPSSDP();
                        foreach (string line in Encoding.ASCII.GetString(answer).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            int colon = line.IndexOf(':');
                            if (colon < 0) continue;
                            string name = line.Substring(0, colon).Trim().ToUpperInvariant(), value = line.Substring(colon + 1).Trim();
                            if (name == "LOCATION") Uri.TryCreate(value, UriKind.Absolute, out device.Location);
                            else if (name == "SERVER") device.Server = value;
                        }
                        if (device.Location != null) devices[from.Address.ToString()] = device;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("UPnPUtils", "discoverUPnPSSDPs", Manager.Product, "", ex);
            }
            return devices;
        }
    }
}
