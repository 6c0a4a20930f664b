// Stand-in for the vendor's HTTP API, which can't be had here. A small HttpListener server on 127.0.0.1 that
// works from a data folder: it serves signatures.txt and whitelist.txt as they are, answers file verdicts from
// the sha1 lines of signatures.txt, and keeps what clients upload under uploads/. As a licence server it always
// refuses. Usage: ApiServer.exe PORT DATAFOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ApiServer
{
    public static partial class Server
    {
        /// <summary>The handlers by path; each gets the request and its body and returns the reply text.</summary>
        static readonly Dictionary<string, Func<HttpListenerRequest, byte[], string>> routes = new Dictionary<string, Func<HttpListenerRequest, byte[], string>>();
        static string data;

        public static void Main(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("usage: ApiServer.exe PORT DATAFOLDER"); Environment.Exit(2); }
            data = Path.GetFullPath(args[1]);
            addRoutes();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("ApiServer listening on http://127.0.0.1:" + args[0] + "/, data " + data);
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try { handle(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
            }
        }

        static void handle(HttpListenerContext context)
        {
            byte[] body;
            using (MemoryStream ms = new MemoryStream()) { context.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
            Func<HttpListenerRequest, byte[], string> handler;
            string reply = routes.TryGetValue(context.Request.Url.AbsolutePath.TrimEnd('/'), out handler) ? handler(context.Request, body) : null;
            context.Response.StatusCode = reply == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string dataFile(string name) { string f = Path.Combine(data, name); return File.Exists(f) ? File.ReadAllText(f) : ""; }

        /// <summary>The verdict XML of a content: HasResults (5) with its detection when signatures.txt lists the
        /// SHA1, else Clean (3).</summary>
        static string verdict(string sha1)
        {
            string[] signature = dataFile("signatures.txt").Split('\n').Select(l => l.Trim().Split('|'))
                .FirstOrDefault(p => p.Length >= 4 && p[0].Trim().ToLower() == "sha1" && p[1].Trim().Equals(sha1, StringComparison.OrdinalIgnoreCase));
            return "<Results AVResultDescription=\"\"><SHA1>" + sha1 + "</SHA1><AVScanResult>" + (signature != null ? 5 : 3) + "</AVScanResult><DetectionName>"
                + (signature != null ? System.Security.SecurityElement.Escape(signature[2].Trim()) : "") + "</DetectionName></Results>";
        }

        /// <summary>The SHA1 of a file report, which the engine sends encrypted with its StringCrypt.</summary>
        static string reportSha1(string report)
        {
            string xml = Reason.rsEngine.StringCrypt.d(report);
            int start = xml.IndexOf("<SHA1>") + 6;
            return start < 6 ? "" : xml.Substring(start, xml.IndexOf("</SHA1>") - start);
        }

        static string keep(string folder, string name, byte[] body)
        {
            string dir = Path.Combine(data, "uploads", folder);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, string.Concat(name.Split(Path.GetInvalidFileNameChars()))), body);
            return "1";
        }

        static void addRoutes()
        {
            accountRoutes();
            routes["/api/signatures"] = (r, b) => dataFile("signatures.txt");
            routes["/api/whitelist"] = (r, b) => dataFile("whitelist.txt");
            routes["/api/scan"] = (r, b) => string.Join("\n", Encoding.UTF8.GetString(b).Split('\n').Where(h => h.Trim().Length > 0).Select(h => h.Trim() + "|" + verdict(h.Trim())));
            routes["/api/report"] = (r, b) => { keep("reports", DateTime.Now.Ticks + ".txt", b); return verdict(reportSha1(Encoding.UTF8.GetString(b))); };
            routes["/api/content"] = (r, b) => keep("content", r.QueryString["sha1"] + ".txt", b);
            routes["/api/file"] = (r, b) => keep("files", r.QueryString["sha1"] + ".bin", b);
            routes["/api/license"] = (r, b) => "0";
        }
    }
}
