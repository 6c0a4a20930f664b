// The stand-in's device routes: it keeps each registration under registrations/ and each device's event log lines
// under events/, answers the country of an address from geo.txt ("address|country" lines), and as a billing server
// answers every subscription check unpaid ("0").
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ApiServer
{
    public static partial class Server
    {
        static string fileName(string name) { return string.Concat((name ?? "").Split(Path.GetInvalidFileNameChars())); }

        static void accountRoutes()
        {
            routes["/api/ping"] = (r, b) => "1";
            routes["/api/subscription"] = (r, b) => "0";
            routes["/api/register"] = (r, b) =>
            {
                string text = Encoding.UTF8.GetString(b);
                string uuid = text.Split('&').Select(p => p.Split('=')).Where(p => p[0] == "uuid" && p.Length > 1).Select(p => Uri.UnescapeDataString(p[1])).FirstOrDefault();
                if (string.IsNullOrEmpty(fileName(uuid))) return "0";
                Directory.CreateDirectory(Path.Combine(data, "registrations"));
                File.WriteAllText(Path.Combine(data, "registrations", fileName(uuid) + ".txt"), text);
                return "1";
            };
            routes["/api/events"] = (r, b) =>
            {
                string[] lines = Encoding.UTF8.GetString(b).Split('\n').Where(l => l.Length > 0).ToArray();
                Directory.CreateDirectory(Path.Combine(data, "events"));
                File.AppendAllLines(Path.Combine(data, "events", (fileName(r.QueryString["device"]) is string d && d.Length > 0 ? d : "unknown") + ".log"), lines);
                return lines.Length.ToString();
            };
            routes["/api/geo"] = (r, b) => dataFile("geo.txt").Split('\n').Select(l => l.Trim().Split('|'))
                .Where(p => p.Length == 2 && p[0] == r.RemoteEndPoint.Address.ToString()).Select(p => p[1]).FirstOrDefault() ?? "";
        }
    }
}
