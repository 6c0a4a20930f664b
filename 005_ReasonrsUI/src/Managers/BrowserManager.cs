using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.ScanManager;
using WebBrowsers = Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// Browser resets: the user picks a search provider (frmResetBrowsers), then the browser's home, new-tab and
    /// search settings are taken back to the browser's own (WebBrowserUtils); the chosen provider is kept in the
    /// setting ResetBrowserProvider.
    /// </summary>
    internal static class BrowserManager
    {
        internal enum ResetBrowserProviders { None, Yahoo, Bing, Google, Yes, Cancel }

        internal static bool ResetEnabled = true, ResetAllowed = true;
        private static string resetPage = "";

        internal static void SetResetPage(string page) => resetPage = page ?? "";

        internal static WebBrowsers GetDefaultBrowser() => WebBrowserUtils.getDefaultWebBrowser();

        internal static string GetDefaultBrowserName() => GetDefaultBrowser().ToString();

        internal static bool IsChromeInstalled() => WebBrowserUtils.Chrome.hasChrome();

        /// <summary>True when the browser (a WebBrowsers value) is installed.</summary>
        internal static bool CheckBrowser(object browser) => WebBrowserUtils.getInstalledWebBrowsers().Contains((WebBrowsers)browser);

        /// <summary>Whether a detected browser hijack may be followed by a reset of the browser.</summary>
        internal static bool CheckIfBrowserIsConfiguredToQuarantineChanges() => ResetEnabled && ResetAllowed;

        /// <summary>The reset state, as the event log records it.</summary>
        internal static string GetSettings() => "provider=" + Settings.getSettingString("ResetBrowserProvider", "None") + ";page=" + resetPage;

        /// <summary>The browsers the detections concern (browser objects, or files in a browser's folders).</summary>
        internal static List<WebBrowsers> GetHijackedWebBrowsers(List<ScanDetectionObject> detections)
        {
            List<WebBrowsers> browsers = new List<WebBrowsers>();
            foreach (ScanDetectionObject d in detections)
            {
                string path = (d.DetectionObjectPath ?? "").ToLowerInvariant();
                WebBrowsers browser = path.Contains("chrome") ? WebBrowsers.Chrome : path.Contains("firefox") || path.Contains("mozilla") ? WebBrowsers.Firefox
                    : path.Contains("edge") ? WebBrowsers.Edge : path.Contains("internet explorer") ? WebBrowsers.InternetExplorer : WebBrowsers.Unknown;
                if (!browsers.Contains(browser)) browsers.Add(browser);
            }
            return browsers;
        }

        /// <summary>Asks which search provider the reset should leave (browsers: a WebBrowsers or a list of them).
        /// Cancel when the user cancels.</summary>
        internal static ResetBrowserProviders DialogChooseSearchProvider(object owner, object browsers, object pageCaption, object page, bool silent, object startupPath, bool showRisk, bool showCancel, bool showOkRisk)
        {
            List<WebBrowsers> list = browsers as List<WebBrowsers> ?? new List<WebBrowsers> { (WebBrowsers)browsers };
            SetResetPage((string)page);
            using (frmResetBrowsers form = new frmResetBrowsers(list, (string)pageCaption ?? "", (string)page ?? "", showCancel, showOkRisk))
            {
                form.ShowDialog((IWin32Window)owner);
                return form.SelectedResetBrowserProvider;
            }
        }

        /// <summary>Takes the browser's home, new-tab and search settings back to its own and keeps the provider
        /// chosen; nothing for None or Cancel.</summary>
        internal static void ResetBrowser(ResetBrowserProviders provider, WebBrowsers browser, object argument)
        {
            if (provider == ResetBrowserProviders.None || provider == ResetBrowserProviders.Cancel) return;
            try
            {
                switch (browser)
                {
                    case WebBrowsers.Chrome:
                        WebBrowserUtils.Chrome.getHomePageURLs().ForEach(WebBrowserUtils.Chrome.removehomepage_chrome);
                        WebBrowserUtils.Chrome.removenewtab_chrome(WebBrowserUtils.Chrome.getActiveNewTabURL(out _));
                        WebBrowserUtils.Chrome.getSearchProviders().ForEach(p => WebBrowserUtils.Chrome.removesearch_chrome(p.SearchURL));
                        break;
                    case WebBrowsers.Firefox:
                        WebBrowserUtils.Firefox.removehomepage_firefox();
                        WebBrowserUtils.Firefox.removenewtab_firefox();
                        WebBrowserUtils.Firefox.SearchPlugin plugin = WebBrowserUtils.Firefox.getCurrentSearchPlugin();
                        if (plugin != null) WebBrowserUtils.Firefox.removesearch_firefox(plugin);
                        break;
                    case WebBrowsers.Edge:
                        WebBrowserUtils.MicrosoftEdge.removehomepage_edge();
                        WebBrowserUtils.MicrosoftEdge.removestartpage_edge();
                        WebBrowserUtils.MicrosoftEdge.removesearch_edge();
                        break;
                    case WebBrowsers.InternetExplorer:
                        WebBrowserUtils.InternetExplorer.getHomePageURLs().ForEach(WebBrowserUtils.InternetExplorer.removehomepage_internetexplorer);
                        WebBrowserUtils.InternetExplorer.SearchScope scope = WebBrowserUtils.InternetExplorer.getActiveSearchScope();
                        if (scope != null) WebBrowserUtils.InternetExplorer.removesearch_internetexplorer(scope.ID);
                        break;
                }
                Settings.setSetting("ResetBrowserProvider", provider.ToString());
            }
            catch (Exception ex)
            {
                LogManager.logError("BrowserManager", "ResetBrowser", browser.ToString(), provider.ToString(), ex);
            }
        }

        internal static void FixSharedPreferenceFile(ResetBrowserProviders provider, List<WebBrowsers> browsers, string startupPath)
        {
            foreach (WebBrowsers browser in browsers) ResetBrowser(provider, browser, startupPath);
        }
    }
}
