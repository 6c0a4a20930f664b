using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Reason.rsEngine
{
    /// <summary>
    /// The API calls about the device and its owner: registration, the subscription check, the connection test, the
    /// country, samples of network detections and the event logs; and the proxy the calls go through.
    /// </summary>
    internal static partial class APIManager
    {
        /// <summary>The proxy choice of the options page, stored as its number.</summary>
        internal enum ProxyTypes { AutoDetect = 0, User = 1, None = 2 }

        internal enum canConnectToAPI_Errors { none, no_dns, Timeout, bad_api_access }

        private static DateTime lastFailure = DateTime.MinValue;
        private static canConnectToAPI_Errors lastError = canConnectToAPI_Errors.none;

        internal static ProxyTypes getCurrentProxyType()
        {
            return (ProxyTypes)Settings.getSettingInt32(Settings.keyProxy_Type, 0);
        }

        /// <summary>The proxy of the API calls: the system's, none, or the user's (with its stored credentials).</summary>
        private static IWebProxy proxy()
        {
            switch (getCurrentProxyType())
            {
                case ProxyTypes.None: return null;
                case ProxyTypes.User:
                    WebProxy user = new WebProxy(Settings.getSettingString(Settings.keyProxy_IP), Settings.getSettingInt32(Settings.keyProxy_Port, 8080));
                    string name = Settings.getSettingDecrypted(Settings.keyProxy_Username);
                    if (name.Length > 0) user.Credentials = new NetworkCredential(name, Settings.getSettingDecrypted(Settings.keyProxy_Password));
                    return user;
                default: return WebRequest.DefaultWebProxy;
            }
        }

        /// <summary>Whether the API answers; error says why not. A failure is remembered for a minute, during which
        /// the API is not asked again unless resetAllowance; silent keeps the failure out of the log.</summary>
        internal static bool canConnectToAPI(out canConnectToAPI_Errors error, bool silent, bool resetAllowance)
        {
            if (!resetAllowance && (DateTime.Now - lastFailure).TotalSeconds < 60)
            {
                error = lastError;
                return false;
            }
            try
            {
                error = post("api/ping", new byte[0], true) == "1" ? canConnectToAPI_Errors.none : canConnectToAPI_Errors.bad_api_access;
            }
            catch (WebException ex)
            {
                error = ex.Status == WebExceptionStatus.NameResolutionFailure || ex.Status == WebExceptionStatus.ProxyNameResolutionFailure ? canConnectToAPI_Errors.no_dns
                    : ex.Status == WebExceptionStatus.Timeout ? canConnectToAPI_Errors.Timeout : canConnectToAPI_Errors.bad_api_access;
                if (!silent) LogManager.logError("APIManager", "canConnectToAPI", Manager.Product, BaseAddress + " " + error, ex);
            }
            lastError = error;
            lastFailure = error == canConnectToAPI_Errors.none ? DateTime.MinValue : DateTime.Now;
            return error == canConnectToAPI_Errors.none;
        }

        /// <summary>Registers the device (and the e-mail address the user gave) with the API; true when it took it.</summary>
        internal static bool registerUser(bool install)
        {
            return post("api/register", form("device", Manager.DeviceId, "uuid", Manager.UUID, "version", Manager.CurrentVersion, "client", Manager.CurrentClientVersion,
                "install", install ? "1" : "0", "email", Settings.getSettingDecrypted("RegisterEmail"))) == "1";
        }

        /// <summary>Asks the API about a subscription code (register ties it to this device): "1|expiry date" when it
        /// is paid, "0" when not, "" when the API can't be reached.</summary>
        internal static string validateSubscription(string code, bool register)
        {
            return post("api/subscription", form("device", Manager.DeviceId, "uuid", Manager.UUID, "code", code, "register", register ? "1" : "0"));
        }

        /// <summary>The country the API places this device in; "" when it does not know or can't be reached.</summary>
        internal static string getGEOCountry()
        {
            return post("api/geo", new byte[0]).Trim();
        }

        /// <summary>Uploads the files (detections of the network protection) as samples; returns how many the API took.</summary>
        internal static int sendNetworkStackFiles(List<string> filePaths, bool priority)
        {
            int sent = 0;
            foreach (string path in filePaths)
            {
                try
                {
                    if (File.Exists(path) && sendFile(new FileObject(path).SHA1, File.ReadAllBytes(path), priority)) sent++;
                }
                catch (IOException ex) { LogManager.logError("APIManager", "sendNetworkStackFiles", Manager.Product, path, ex); }
            }
            return sent;
        }

        /// <summary>Sends event log lines; true when the API stored them all.</summary>
        internal static bool sendEventLogs(List<string> lines)
        {
            return post("api/events?device=" + Uri.EscapeDataString(Manager.DeviceId), Encoding.UTF8.GetBytes(string.Join("\n", lines))) == lines.Count.ToString();
        }

        private static byte[] form(params string[] pairs)
        {
            StringBuilder body = new StringBuilder();
            for (int i = 0; i < pairs.Length; i += 2)
                body.Append(i == 0 ? "" : "&").Append(pairs[i]).Append('=').Append(Uri.EscapeDataString(pairs[i + 1] ?? ""));
            return Encoding.UTF8.GetBytes(body.ToString());
        }
    }
}
