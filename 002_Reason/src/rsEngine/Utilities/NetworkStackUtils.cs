using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Reason.rsEngine.Utilities
{
    /// <summary>
    /// The TCP connections of this machine (System.Net.NetworkInformation) and the process owning each. .NET
    /// gives no owner; where /proc exists it is found by the socket's inode (/proc/net/tcp[6] and each
    /// process's /proc/&lt;pid&gt;/fdinfo). PID is 0 when unknown.
    /// </summary>
    public class NetworkStackUtils
    {
        public class TCPConnectionRow
        {
            public int PID;
            public IPEndPoint Local, Remote;
            public TcpState State;
        }

        public class TCPTable
        {
            public TCPConnectionRow[] Table = new TCPConnectionRow[0];
            public int Count { get { return Table.Length; } }
        }

        public TCPTable TCPConnections = new TCPTable();

        /// <summary>Reads the connections again.</summary>
        public void Update()
        {
            Dictionary<string, int> owners = getOwners();
            TCPConnections = new TCPTable
            {
                Table = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Select(c =>
                {
                    int pid;
                    owners.TryGetValue(c.LocalEndPoint + ">" + c.RemoteEndPoint, out pid);
                    return new TCPConnectionRow { PID = pid, Local = c.LocalEndPoint, Remote = c.RemoteEndPoint, State = c.State };
                }).ToArray()
            };
        }

        /// <summary>"local>remote" of each connection in /proc/net/tcp[6], to the process holding its socket.</summary>
        private static Dictionary<string, int> getOwners()
        {
            Dictionary<string, int> owners = new Dictionary<string, int>();
            try
            {
                Dictionary<string, string> sockets = new Dictionary<string, string>();
                foreach (string file in new[] { "/proc/net/tcp", "/proc/net/tcp6" }.Where(File.Exists))
                {
                    // sl local_address rem_address st tx:rx tr:when retrnsmt uid timeout inode
                    foreach (string[] f in File.ReadAllLines(file).Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(f => f.Length > 9))
                        sockets[f[9]] = endPoint(f[1]) + ">" + endPoint(f[2]);
                }
                if (sockets.Count == 0) return owners;
                foreach (string process in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
                {
                    try
                    {
                        foreach (string fd in Directory.GetFiles(Path.Combine(process, "fdinfo")))
                        {
                            string inode = File.ReadAllLines(fd).FirstOrDefault(l => l.StartsWith("ino:"))?.Substring(4).Trim();
                            string connection;
                            if (inode != null && sockets.TryGetValue(inode, out connection)) owners[connection] = int.Parse(Path.GetFileName(process));
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("NetworkStackUtils", "getOwners", Manager.Product, "", ex);
            }
            return owners;
        }

        /// <summary>"0100007F:1F90" (address in network order, 32-bit words in host order) as "127.0.0.1:8080".</summary>
        private static string endPoint(string hex)
        {
            string[] parts = hex.Split(':');
            byte[] address = Enumerable.Range(0, parts[0].Length / 8).SelectMany(w => BitConverter.GetBytes(uint.Parse(parts[0].Substring(w * 8, 8), NumberStyles.HexNumber))).ToArray();
            IPAddress ip = new IPAddress(address);
            if (ip.IsIPv4MappedToIPv6) ip = ip.MapToIPv4();
            return new IPEndPoint(ip, int.Parse(parts[1], NumberStyles.HexNumber)).ToString();
        }
    }
}
