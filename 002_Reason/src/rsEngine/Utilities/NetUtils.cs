using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>This machine's network: its address and traffic, and probes of other hosts (ARP, ping, DNS).</summary>
    public static partial class NetUtils
    {
        private static NetworkInterface[] activeInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
        }

        /// <summary>The IPv4 address of the first active interface, one with a gateway first; null when there is none.</summary>
        public static IPAddress getLocalIPAddress()
        {
            return activeInterfaces().OrderBy(n => n.GetIPProperties().GatewayAddresses.Count == 0)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>The prefix length of a mask such as "255.255.255.0" (24).</summary>
        public static int SubnetToCIDR(string subnetMask)
        {
            return IPAddress.Parse(subnetMask).GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));
        }

        /// <summary>Bytes sent and received so far over IPv4 by the active interfaces.</summary>
        public static void getIPv4Statistics(ref long bytesOut, ref long bytesIn)
        {
            bytesOut = bytesIn = 0;
            foreach (NetworkInterface n in activeInterfaces())
            {
                IPv4InterfaceStatistics statistics = n.GetIPv4Statistics();
                bytesOut += statistics.BytesSent;
                bytesIn += statistics.BytesReceived;
            }
        }

        /// <summary>
        /// The host's hardware address: a datagram to the host makes the system resolve it, then its entry
        /// is read from the system's ARP table (/proc/net/arp). False when the host did not answer in a second.
        /// </summary>
        public static bool sendARP(IPAddress ipAddress, out byte[] macAddress)
        {
            macAddress = new byte[6];
            try
            {
                using (UdpClient udp = new UdpClient()) udp.Send(new byte[1], 1, new IPEndPoint(ipAddress, 9));
                for (int tries = 0; tries < 10 && File.Exists("/proc/net/arp"); tries++, Thread.Sleep(100))
                {
                    // IP address, HW type, Flags (0x2: complete), HW address, Mask, Device
                    string[] entry = File.ReadAllLines("/proc/net/arp").Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        .FirstOrDefault(f => f.Length > 3 && f[0] == ipAddress.ToString() && (Convert.ToInt32(f[2], 16) & 2) != 0);
                    if (entry == null) continue;
                    macAddress = entry[3].Split(':').Select(h => Convert.ToByte(h, 16)).ToArray();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("NetUtils", "sendARP", Manager.Product, ipAddress.ToString(), ex);
            }
            return false;
        }

        public static bool ping(IPAddress ipAddress)
        {
            try
            {
                using (Ping ping = new Ping())
                    return ping.Send(ipAddress, 1000).Status == IPStatus.Success;
            }
            catch { return false; }
        }

        /// <summary>The host's name by reverse DNS; "" when it has none.</summary>
        public static string getHostName(string ipAddress)
        {
            try { return Dns.GetHostEntry(ipAddress).HostName; }
            catch { return ""; }
        }

        public static bool isOnline()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>True when the system's proxy settings send the API's address through a proxy.</summary>
        public static bool requiresWebProxy()
        {
            Uri api = new Uri(APIManager.BaseAddress);
            return !WebRequest.GetSystemWebProxy().IsBypassed(api);
        }

        /// <summary>The local file of the automatic proxy configuration (AutoConfigURL), or "".</summary>
        public static string getProxyFilePath()
        {
            Uri uri;
            string url = RegistryHelper.GetValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Internet Settings", "AutoConfigURL");
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : "";
        }

        /// <summary>Saves the address's content to the file; true when it came within timeout milliseconds.</summary>
        public static bool downloadFile(string url, string filePath, int timeout)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = request.ReadWriteTimeout = timeout;
                using (WebResponse response = request.GetResponse())
                using (Stream content = response.GetResponseStream())
                using (FileStream file = File.Create(filePath))
                    content.CopyTo(file);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("NetUtils", "downloadFile", Manager.Product, url, ex);
                return false;
            }
        }
    }
}
