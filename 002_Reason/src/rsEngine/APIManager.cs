using System;
using System.Net;
using System.Text;

namespace Reason.rsEngine
{
    /// <summary>
    /// Calls to the vendor's HTTP API. Its base address is the setting "api_url".
    /// </summary>
    internal static partial class APIManager
    {
        internal const string DefaultBaseAddress = "http://127.0.0.1:8680/";
        internal static int TimeoutMilliseconds = 30000;

        internal static string BaseAddress
        {
            get
            {
                string url = Settings.getSettingString("api_url", DefaultBaseAddress);
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        /// <summary>Sends a file report (encrypted XML) and returns the verdict XML, or "" when the API can't be reached.</summary>
        internal static string sendReportV2(string report)
        {
            return post("api/report", Encoding.UTF8.GetBytes(report));
        }

        /// <summary>Sends a file's text content; returns 1 when the API took it, else 0.</summary>
        internal static int sendContent(string sha1, string content)
        {
            return post("api/content?sha1=" + Uri.EscapeDataString(sha1), Encoding.UTF8.GetBytes(content)) == "1" ? 1 : 0;
        }

        /// <summary>Uploads a file sample; true when the API took it.</summary>
        internal static bool sendFile(string sha1, byte[] content, bool priority)
        {
            return post("api/file?sha1=" + Uri.EscapeDataString(sha1) + "&priority=" + (priority ? "1" : "0"), content) == "1";
        }

        /// <summary>Asks the API whether the licence key is activated for the product.</summary>
        internal static bool validateLicense(string product, string licenseKey)
        {
            return post("api/license", Encoding.UTF8.GetBytes(product + "|" + licenseKey)) == "1";
        }

        /// <summary>Asks for the verdicts of a bucket of hashes (one per line); the reply holds one "sha1|verdict XML"
        /// line per hash. Connection errors and time-outs are thrown to the caller.</summary>
        internal static string scanHashes(System.Collections.Generic.List<string> sha1s)
        {
            return post("api/scan", Encoding.UTF8.GetBytes(string.Join("\n", sha1s)), true);
        }

        /// <summary>A POST of body to the API path, or a GET when body is null, through the user's proxy.</summary>
        private static string post(string path, byte[] body, bool throwErrors = false)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseAddress + path);
                request.Timeout = TimeoutMilliseconds;
                request.Proxy = proxy();
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentLength = body.Length;
                    using (var stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                if (throwErrors) throw;
                LogManager.logError("APIManager", path, Manager.Product, BaseAddress, ex);
                return "";
            }
        }
    }
}
