/*
 * Fills the browser list view on this user control from the browser records returned by
 * pfxmain.BRO.GetInfo, labelling each entry by install path and search state. Where the settings
 * call for it, it also rewrites a browser's homepage or search settings through the engine's ACL
 * and reset calls. LoadBrowsers re-subscribes itself to the tab update event and the global
 * settings change event, so it runs again whenever either fires. ResetBrowserInfo and
 * ResetMultipleBrowserInfo run a reset on the UI thread and then call Loader. SetDefaultBrowser
 * saves the chosen browser in settings and puts the old value back if applying the settings fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using Reason;
using Reason.rsEngine;
using Reason.rsUI.Features.UCForms;
using Reason.rsUI.Forms;
using System.IO;
using Reason.rsUI.Managers;
using System.Diagnostics.Eventing.Reader;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        /// <summary>
        /// Pinned browser names, null until the first LoadBrowsers call copies them from the
        /// PINNED_BROWSERS settings list. ResetBrowserInfo empties the list without setting it back
        /// to null, so the null check in LoadBrowsers will not read the settings again afterwards.
        /// </summary>
        private List<string> browsersPinned = null;
        
        /// <summary>
        /// Rebuilds the browser list in stages: event subscription, mode checks, one pass per
        /// browser record (status labels, homepage and search resets, ASEP rows), appending the
        /// ASEP rows, then the nag dialogs.
        /// </summary>
        private void LoadBrowsers()
        {
            // Each handler is removed before it is added, so exactly one subscription of each
            // remains. Removing a handler that is not subscribed does nothing. LoadBrowsers is
            // itself the OnUpdate handler, so without the removal every run would add another
            // copy, and one update would trigger several reloads.
            PfxForm.MngForm.pwTab.OnUpdate                            -= LoadBrowsers;
            PfxForm.MngForm.pwSettings.OnGlobalSettingsChange         -= GlobalSettingsChanged;
            
            PfxForm.MngForm.pwSettings.OnGlobalSettingsChange         += GlobalSettingsChanged;
            PfxForm.MngForm.pwTab.OnUpdate                            += LoadBrowsers;

            // The list is cleared before the mode checks, so the inactive and passive modes below
            // show an empty, disabled list.
            listViewItems.Items.Clear();

            // The settings list is copied into a new List, so later changes to browsersPinned do
            // not go through the settings object.
            if (browsersPinned == null)
                browsersPinned = new List<string>(PfxForm.MngForm.pwSettings.GetValueList(Features.Browsers.PINNED_BROWSERS));
            
            // ACTIVE is checked before PASSIVE. Both return before GetInfo is called, so in these
            // modes no browser is read, reset or ACL-written.
            if (!PfxForm.MngForm.pwSettings.GetProperty(Features.Browsers.ACTIVE))
            {
                lblHeader.Text = LanguageManager.TranslateSpecialWord("GLOBAL_INACTIVE");
                listViewItems.Enabled = false;
                return;
            }
            else if (PfxForm.MngForm.pwSettings.GetProperty(Features.Browsers.PASSIVE))
            {
                lblHeader.Text = LanguageManager.TranslateSpecialWord("SETTING_HEADER_ONLY_ADVANCED_SYSTEM_PROTECTION");
                listViewItems.Enabled = false;
                return;
            }

            // Reached only when the feature is active and not passive.
            lblHeader.Text = LanguageManager.TranslateSpecialWord("SETTING_HEADER_SETTINGS_ARE_PROTECTED");
            listViewItems.Enabled = true;

            // GetInfo supplies one BrowserInfo per browser, and the status message reports how
            // many there are.
            BrowserInfo[] BI = pfxmain.BRO.GetInfo();
            pfxmain.updateMsg("generated: " + BI.Length);

            // count only goes up for records with a non-empty sPath, including records whose file
            // turns out to be missing. If it stays 0, the header is replaced at the end. The two
            // flags act as latches: once either one is set, no later browser can clear it.
            int count = 0;
            bool removedhomepage = false, removedsearch = false;

            // Holds the ASEP rows apart from the browser rows so that they can be appended after
            // every browser entry.
            List <ListViewItem> ListViewItems = new List<ListViewItem>();
            foreach (BrowserInfo info in BI)
            {
                ListViewItem oListViewItem = new ListViewItem();

                // The BrowserInfo goes in Tag; ResetMultipleBrowserInfo finds the row for a
                // browser by reading Tag back.
                oListViewItem.Tag = info;
                oListViewItem.Text = info.sName;

                // A record with an empty sPath gets no further processing, and its item never
                // reaches the list.
                if (!string.IsNullOrEmpty(info.sPath))
                {
                    count++;

                    // The missing-file case and the two other-path cases below only change the
                    // name, text and colour. The item is added to the list only inside the last
                    // else branch.
                    if (!Eng.Filesystem.DoesFileExist(info.sPath))
                    {
                        info.sName += "" + LanguageManager.TranslateSpecialWord("CHROME_NOT_EXISTS");
                        oListViewItem.ForeColor = Colors.TextLightV1;
                        oListViewItem.Text += "" + LanguageManager.TranslateSpecialWord("CHROME_NOT_EXISTS");
                    }
                    else if (info._Browser == BrowserSettings.Browser.Firefox && info._BrowserPath != Browsers.PATH_FIREFOX)
                    {
                        info.sName += "" + LanguageManager.TranslateSpecialWord("CHROME_IS_OTHER_PATH");
                        oListViewItem.ForeColor = Colors.TextLightV1;
                        oListViewItem.Text += "" + LanguageManager.TranslateSpecialWord("CHROME_IS_OTHER_PATH");
                    }
                    else if (info._Browser == BrowserSettings.Browser.Chrome && info._BrowserPath != Browsers.PATH_CHROME)
                    {
                        info.sName += "" + LanguageManager.TranslateSpecialWord("CHROME_IS_OTHER_PATH");
                        oListViewItem.ForeColor = Colors.TextLightV1;
                        oListViewItem.Text += "" + LanguageManager.TranslateSpecialWord("CHROME_IS_OTHER_PATH");
                    }
                    else
                    {
                        // ContainsKey matches on the item Name, and the key is built as the type
                        // name, a dash and the enum name; for Chrome that is "Browsers-Chrome".
                        if (!string.IsNullOrEmpty(info._BrowserHomepage) && !listViewItems.Items.ContainsKey(typeof(Browsers).Name + "-" + info._Browser.ToString()))
                        {
                            // removedhomepage is set only when all of these hold: it is not
                            // already set, the browser supports homepage reset, restore is on
                            // (either after a change or every positive number of minutes), the
                            // homepage starts with HOMEPAGE_REMOVED_BY, and the browser is not the
                            // one stored as the selected browser.
                            if (!removedhomepage && info.sSupportsHomepageReset && (PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_HOMEPAGE_AFTER_CHANGE) || PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_HOMEPAGE_MINUTES) > 0) && info._BrowserHomepage.StartsWith(Browsers.HOMEPAGE_REMOVED_BY, StringComparison.OrdinalIgnoreCase))
                            {
                                if (PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_BROWSER) != info._Browser.ToString())
                                    removedhomepage = true;
                            }

                            // The search flag follows the same rule against the search URL, but
                            // has no selected-browser condition.
                            if (!removedsearch && info.sSupportsSearchReset && (PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_AFTER_CHANGE) || PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_MINUTES) > 0) && info._BrowserSearchURL.StartsWith(Browsers.HOMEPAGE_REMOVED_BY, StringComparison.OrdinalIgnoreCase))
                            {
                                removedsearch = true;
                            }

                            // Only homepages that do not start with HOMEPAGE_REMOVED_BY are
                            // compared against REPORTPHISHING_URL and reset.
                            if (info.sSupportsHomepageReset)
                            {
                                if (string.IsNullOrEmpty(Browsers.REPORTPHISHING_URL_ID) || File.Exists(Browsers.REPORTPHISHING_URL_ID))
                                {
                                    if (!info._BrowserHomepage.StartsWith(Browsers.HOMEPAGE_REMOVED_BY, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // REPORTPHISHING_URL is a static field of Browsers, so
                                        // every browser and every later run sees the value read
                                        // here. The reader assumes UTF-16 little-endian unless a
                                        // byte order mark says otherwise, and only the first line
                                        // is kept, trimmed.
                                        using (TextReader tr = new StreamReader(Eng.Filesystem.ReadFile(Browsers.REPORTPHISHING_URL_ID), Encoding.Unicode, true))
                                            Browsers.REPORTPHISHING_URL = tr.ReadLine().Trim();

                                        // For Firefox the homepage counts as fine if it contains
                                        // REPORTPHISHING_URL or contains "about:home" anywhere (a
                                        // substring match). Every other browser in the list below
                                        // needs an exact, case-insensitive match. Browsers in
                                        // neither group are never reset here.
                                        if (info._Browser == BrowserSettings.Browser.Firefox)
                                        {
                                            if (!info._BrowserHomepage.Contains(Browsers.REPORTPHISHING_URL) && !info._BrowserHomepage.Contains("about:home"))
                                            {
                                                // The ACL write on the homepage file is called
                                                // before the reset providers run. StatusV2 colouring
                                                // marks the entries that were reset in this pass.
                                                Eng.FileACLWrite(pfxmain.BRO.GetBrowserHomepagePath(info));
                                                pfxmain.BRO.ResetMultiple(pfxmain.BRO.GetHomepageResetProviders(), info);
                                                oListViewItem.ForeColor = Colors.StatusV2;
                                            }
                                        }
                                        else if (info._Browser == BrowserSettings.Browser.Chrome ||
                                            info._Browser == BrowserSettings.Browser.ChromeDev ||
                                            info._Browser == BrowserSettings.Browser.ChromeBeta ||
                                            info._Browser == BrowserSettings.Browser.ChromeSxS ||
                                            info._Browser == BrowserSettings.Browser.SeaMonkey ||
                                            info._Browser == BrowserSettings.Browser.IceDragon ||
                                            info._Browser == BrowserSettings.Browser.Comodo ||
                                            info._Browser == BrowserSettings.Browser.Comodo_2 ||
                                            info._Browser == BrowserSettings.Browser.IE ||
                                            info._Browser == BrowserSettings.Browser.Opera ||
                                            info._Browser == BrowserSettings.Browser.OperaNext ||
                                            info._Browser == BrowserSettings.Browser.PaleMoon ||
                                            info._Browser == BrowserSettings.Browser.Maxthon ||
                                            info._Browser == BrowserSettings.Browser.Maxthon_3 ||
                                            info._Browser == BrowserSettings.Browser.Outbyte ||
                                            info._Browser == BrowserSettings.Browser.Edge ||
                                            info._Browser == BrowserSettings.Browser.QupZilla ||
                                            info._Browser == BrowserSettings.Browser.BlackHawk ||
                                            info._Browser == BrowserSettings.Browser.SlimBrowser ||
                                            info._Browser == BrowserSettings.Browser.WaterFox ||
                                            info._Browser == BrowserSettings.Browser.Brave ||
                                            info._Browser == BrowserSettings.Browser.TorchBrowser ||
                                            info._Browser == BrowserSettings.Browser.YandexBrowser ||
                                            info._Browser == BrowserSettings.Browser.Vivaldi ||
                                            info._Browser == BrowserSettings.Browser.Opera_Gx ||
                                            info._Browser == BrowserSettings.Browser.Waterfox ||
                                            info._Browser == BrowserSettings.Browser.Waterfox_3
                                            )
                                        {
                                            // Exact match, ignoring case; any other homepage value
                                            // is reset.
                                            if (!info._BrowserHomepage.Equals(Browsers.REPORTPHISHING_URL, StringComparison.OrdinalIgnoreCase))
                                            {
                                                Eng.FileACLWrite(pfxmain.BRO.GetBrowserHomepagePath(info));
                                                pfxmain.BRO.ResetMultiple(pfxmain.BRO.GetHomepageResetProviders(), info);
                                                oListViewItem.ForeColor = Colors.StatusV2;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // SetDefaultBrowser stores the enum name in upper case, so this comparison
                        // ignores case; for example "CHROME" matches Chrome. The selected browser
                        // becomes the active one and skips the ASEP scan.
                        if (info._Browser.ToString().Equals(PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_BROWSER), StringComparison.OrdinalIgnoreCase))
                        {
                            assembly.ActiveBrowser = info._Browser;
                        }
                        else
                        {
                            // Counts the ASEPs already scanned, for the progress bar.
                            int asepindex = 0;

                            if (info.Default_ASEPs != null)
                            {
                                // Only the browsers listed in these cases have their Default_ASEPs
                                // scanned. Any other browser leaves the switch without adding
                                // rows.
                                switch (info._Browser)
                                {
                                    case BrowserSettings.Browser.Chrome:
                                    case BrowserSettings.Browser.ChromeSxS:
                                    case BrowserSettings.Browser.ChromeBeta:
                                    case BrowserSettings.Browser.ChromeDev:
                                    case BrowserSettings.Browser.IceDragon:
                                    case BrowserSettings.Browser.Comodo:
                                    case BrowserSettings.Browser.Comodo_2:
                                    case BrowserSettings.Browser.Opera:
                                    case BrowserSettings.Browser.OperaNext:
                                    case BrowserSettings.Browser.Maxthon:
                                    case BrowserSettings.Browser.Maxthon_3:
                                    case BrowserSettings.Browser.TorchBrowser:
                                    case BrowserSettings.Browser.YandexBrowser:
                                    case BrowserSettings.Browser.Opera_Gx:
                                        foreach (string asep in info.Default_ASEPs)
                                        {
                                            lblProgress.InvokeOnUiThread(delegate()
                                            {
                                                lblProgress.Text = LanguageManager.TranslateSpecialWord("SKIPZ_PROGRESS_LOADING") + " " + ASEPs.getASEPName(asep) + "...";
                                            });
                                            // Progress runs from 60 to just under 100 across the
                                            // ASEPs. With 4 ASEPs and asepindex 2, value is 0.5
                                            // and the bar gets (int)(60 + 0.5 * 40) = 80. An empty
                                            // Default_ASEPs list never enters the loop, so there
                                            // is no division by zero.
                                            double value = (double)asepindex / info.Default_ASEPs.Count;
                                            pfxmain.updateValue((int)(60 + value * 0.4 * 100));

                                            // Every string in every file's list becomes one row.
                                            // The row's Name is built as
                                            // "Browsers-<browser>-<asep>-<child>"; its Text is
                                            // never set, so the row shows no text.
                                            foreach (KeyValuePair<FileInfo, List<string>> childkvp in FileSystemExt.GetFilesRegex(asep))
                                            {
                                                foreach (string child in childkvp.Value)
                                                {
                                                    ListViewItem oListViewItem3 = new ListViewItem();
                                                    oListViewItem3.Name = typeof(Browsers).Name + "-" + info._Browser.ToString() + "-" + asep + "-" + child;
                                                    ListViewItems.Add(oListViewItem3);
                                                }
                                            }
                                            asepindex++;
                                        }
                                        break;
                                }
                            }

                            // Set for every browser that is not the selected one, even when
                            // Default_ASEPs is null.
                            pfxmain.updateValue(99);
                        }

                        try
                        {
                            // When a browser has no search reset support of its own, a selected
                            // engine of GOOGLE, BING, YAHOO or BAIDU turns on search reset and
                            // engine reset. It also adds that engine's template to both URL lists.
                            // Any other setting value leaves the record unchanged.
                            if (!info.sSupportsSearchReset && PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_SEARCH_ENGINE) == "GOOGLE")
                            {
                                info.sSupportsSearchReset = true;
                                info.SearchURLs.Add("https://www.google.com/search?ie={inputEncoding}&q={searchTerms}");
                                info.NewSearchURLs.Add("https://www.google.com/search?ie={inputEncoding}&q={searchTerms}");
                                info.sSupportsEngineSearchReset = true;
                            }
                            else if (!info.sSupportsSearchReset && PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_SEARCH_ENGINE) == "BING")
                            {
                                info.sSupportsSearchReset = true;
                                info.SearchURLs.Add("https://www.bing.com/search?q={searchTerms}");
                                info.NewSearchURLs.Add("https://www.bing.com/search?q={searchTerms}");
                                info.sSupportsEngineSearchReset = true;
                            }
                            else if (!info.sSupportsSearchReset && PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_SEARCH_ENGINE) == "YAHOO")
                            {
                                info.sSupportsSearchReset = true;
                                info.SearchURLs.Add("https://search.yahoo.com/search?p={searchTerms}");
                                info.NewSearchURLs.Add("https://search.yahoo.com/search?p={searchTerms}");
                                info.sSupportsEngineSearchReset = true;
                            }
                            else if (!info.sSupportsSearchReset && PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_SEARCH_ENGINE) == "BAIDU")
                            {
                                info.sSupportsSearchReset = true;
                                info.SearchURLs.Add("https://www.baidu.com/s?wd={searchTerms}");
                                info.NewSearchURLs.Add("https://www.baidu.com/s?wd={searchTerms}");
                                info.sSupportsEngineSearchReset = true;
                            }

                            // The branches are tried in order and the first match wins. An
                            // unsupported browser with HOMEPAGE_NOT_FOUND, or a supported one
                            // whose URL is exactly HOMEPAGE_REMOVED_BY, a space and the upper-case
                            // app name while restore is on, gets no label. Other URLs that start
                            // with HOMEPAGE_REMOVED_BY are labelled invalid; URLs ending in
                            // SEARCH_BLANK_BLANK are labelled cancelled. Everything else is
                            // checked against NewSearchURLs.
                            if (!info.sSupportsSearchReset && info._BrowserSearchURL == Browsers.HOMEPAGE_NOT_FOUND)
                            {
                            }
                            else if (info.sSupportsSearchReset && (PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_AFTER_CHANGE) || PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_MINUTES) > 0) && info._BrowserSearchURL == Browsers.HOMEPAGE_REMOVED_BY + " " + AssemblyInformation.AppName.ToUpper())
                            {
                            }
                            else if (info.sSupportsSearchReset && info._BrowserSearchURL.StartsWith(Browsers.HOMEPAGE_REMOVED_BY, StringComparison.OrdinalIgnoreCase))
                            {
                                // Both sName on the record and the list text get the same
                                // suffixes, so the two stay in step.
                                info.sName += " " + LanguageManager.TranslateSpecialWord("SEARCH_INVALID").ToUpper();
                                oListViewItem.Text += " " + LanguageManager.TranslateSpecialWord("SEARCH_INVALID").ToUpper();
                                if (info._BrowserSearchURL.EndsWith(Browsers.SEARCH_BLANK_BLANK, StringComparison.OrdinalIgnoreCase))
                                {
                                    info.sName += " (" + LanguageManager.TranslateSpecialWord("SEARCH_ALLSEARCHES_CANCELLED").ToUpper() + ")";
                                    oListViewItem.Text += " (" + LanguageManager.TranslateSpecialWord("SEARCH_ALLSEARCHES_CANCELLED").ToUpper() + ")";
                                }
                                // The INACTIVE wording is chosen when either restore setting is on
                                // or engine search reset is supported. The ACTIVE wording is
                                // chosen only when none of these holds.
                                if (PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_AFTER_CHANGE) || PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_MINUTES) > 0 || info.sSupportsEngineSearchReset)
                                {
                                    info.sName += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_INACTIVE");
                                    oListViewItem.Text += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_INACTIVE");
                                }
                                else
                                {
                                    info.sName += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_ACTIVE");
                                    oListViewItem.Text += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_ACTIVE");
                                }
                            }
                            else if (info.sSupportsSearchReset && info._BrowserSearchURL.EndsWith(Browsers.SEARCH_BLANK_BLANK, StringComparison.OrdinalIgnoreCase))
                            {
                                info.sName += " " + LanguageManager.TranslateSpecialWord("SEARCH_CANCELLED").ToUpper();
                                oListViewItem.Text += " " + LanguageManager.TranslateSpecialWord("SEARCH_CANCELLED").ToUpper();
                                // The same wording rule as in the branch above, applied to a
                                // cancelled search URL.
                                if (PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_AFTER_CHANGE) || PfxForm.MngForm.pwSettings.GetProperty(Browsers.RESTORE_SEARCH_MINUTES) > 0 || info.sSupportsEngineSearchReset)
                                {
                                    info.sName += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_INACTIVE");
                                    oListViewItem.Text += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_INACTIVE");
                                }
                                else
                                {
                                    info.sName += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_ACTIVE");
                                    oListViewItem.Text += " - " + LanguageManager.TranslateSpecialWord("SEARCH_RESTORE_ACTIVE");
                                }
                            }
                            else if (info.sSupportsSearchReset)
                            {
                                // The search URL is valid if either the URL or its id equals any
                                // entry in NewSearchURLs, ignoring case. The loop stops at the
                                // first match, so SEARCH_VALID is appended only once.
                                bool validsearchURL = false;
                                foreach (string searchurl in info.NewSearchURLs)
                                {
                                    if (info._BrowserSearchURL.Equals(searchurl, StringComparison.OrdinalIgnoreCase) || info._BrowserSearchURLid.Equals(searchurl, StringComparison.OrdinalIgnoreCase))
                                    {
                                        info.sName += " " + LanguageManager.TranslateSpecialWord("SEARCH_VALID").ToUpper();
                                        oListViewItem.Text += " " + LanguageManager.TranslateSpecialWord("SEARCH_VALID").ToUpper();
                                        validsearchURL = true;
                                        break;
                                    }
                                }

                                // An invalid search URL leads to a search reset, but only if the
                                // homepage (not the search URL) does not start with
                                // HOMEPAGE_REMOVED_BY.
                                if (!validsearchURL)
                                {
                                    info.sName += " " + LanguageManager.TranslateSpecialWord("SEARCH_INVALID").ToUpper();
                                    oListViewItem.Text += " " + LanguageManager.TranslateSpecialWord("SEARCH_INVALID").ToUpper();

                                    if (string.IsNullOrEmpty(Browsers.REPORTPHISHING_URL_ID) || File.Exists(Browsers.REPORTPHISHING_URL_ID))
                                    {
                                        if (!info._BrowserHomepage.StartsWith(Browsers.HOMEPAGE_REMOVED_BY, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Reads REPORTPHISHING_URL again in the same way as
                                            // the homepage step, overwriting the shared static
                                            // value.
                                            using (TextReader tr = new StreamReader(Eng.Filesystem.ReadFile(Browsers.REPORTPHISHING_URL_ID), Encoding.Unicode, true))
                                                Browsers.REPORTPHISHING_URL = tr.ReadLine().Trim();

                                            if (info._Browser == BrowserSettings.Browser.Firefox)
                                            {
                                                // Case-sensitive inequality. A search URL equal to
                                                // REPORTPHISHING_URL is left as it is.
                                                if (info._BrowserSearchURL != Browsers.REPORTPHISHING_URL)
                                                {
                                                    // When a new search URL exists, the ACL write
                                                    // targets the path for the first entry, with the
                                                    // extra true argument. Otherwise the single-argument
                                                    // overload is used.
                                                    if (info.NewSearchURLs.Count > 0)
                                                    {
                                                        Eng.FileACLWrite(pfxmain.BRO.GetBrowserSearchURLPath(info, info.NewSearchURLs[0]), true);
                                                    }
                                                    else
                                                    {
                                                        Eng.FileACLWrite(pfxmain.BRO.GetBrowserSearchURLPath(info));
                                                    }

                                                    pfxmain.BRO.ResetMultiple(pfxmain.BRO.GetSearchResetProviders(), info);
                                                    oListViewItem.ForeColor = Colors.StatusV2;
                                                }
                                            }
                                            else if (info._Browser == BrowserSettings.Browser.Chrome ||
                                                info._Browser == BrowserSettings.Browser.ChromeDev ||
                                                info._Browser == BrowserSettings.Browser.ChromeBeta ||
                                                info._Browser == BrowserSettings.Browser.ChromeSxS ||
                                                info._Browser == BrowserSettings.Browser.SeaMonkey ||
                                                info._Browser == BrowserSettings.Browser.IceDragon ||
                                                info._Browser == BrowserSettings.Browser.Comodo ||
                                                info._Browser == BrowserSettings.Browser.Comodo_2 ||
                                                info._Browser == BrowserSettings.Browser.IE ||
                                                info._Browser == BrowserSettings.Browser.Opera ||
                                                info._Browser == BrowserSettings.Browser.OperaNext ||
                                                info._Browser == BrowserSettings.Browser.PaleMoon ||
                                                info._Browser == BrowserSettings.Browser.Maxthon ||
                                                info._Browser == BrowserSettings.Browser.Maxthon_3 ||
                                                info._Browser == BrowserSettings.Browser.Outbyte ||
                                                info._Browser == BrowserSettings.Browser.Edge ||
                                                info._Browser == BrowserSettings.Browser.QupZilla ||
                                                info._Browser == BrowserSettings.Browser.BlackHawk ||
                                                info._Browser == BrowserSettings.Browser.SlimBrowser ||
                                                info._Browser == BrowserSettings.Browser.WaterFox ||
                                                info._Browser == BrowserSettings.Browser.Brave ||
                                                info._Browser == BrowserSettings.Browser.TorchBrowser ||
                                                info._Browser == BrowserSettings.Browser.YandexBrowser ||
                                                info._Browser == BrowserSettings.Browser.Vivaldi ||
                                                info._Browser == BrowserSettings.Browser.Opera_Gx ||
                                                info._Browser == BrowserSettings.Browser.Waterfox ||
                                                info._Browser == BrowserSettings.Browser.Waterfox_3
                                                )
                                            {
                                                // Same reset as the Firefox branch, for the listed
                                                // browsers. A browser outside both groups is
                                                // labelled invalid but not reset.
                                                if (info._BrowserSearchURL != Browsers.REPORTPHISHING_URL)
                                                {
                                                    if (info.NewSearchURLs.Count > 0)
                                                    {
                                                        Eng.FileACLWrite(pfxmain.BRO.GetBrowserSearchURLPath(info, info.NewSearchURLs[0]), true);
                                                    }
                                                    else
                                                    {
                                                        Eng.FileACLWrite(pfxmain.BRO.GetBrowserSearchURLPath(info));
                                                    }

                                                    pfxmain.BRO.ResetMultiple(pfxmain.BRO.GetSearchResetProviders(), info);
                                                    oListViewItem.ForeColor = Colors.StatusV2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Only browsers that reached this final branch are added to the list.
                        // Exceptions in the search step above are discarded, so the item is still
                        // added after one.
                        listViewItems.Items.Add(oListViewItem);
                        // Sets progress back to 60 after each browser, which is where the next
                        // ASEP scan starts from.
                        pfxmain.updateValue(60);
                    }
                }
            }

            // The ASEP rows go after all the browser rows, in the order they were collected.
            foreach (ListViewItem eachlistview in ListViewItems)
            {
                listViewItems.Items.Add(eachlistview);
            }

            pfxmain.updateMsg("done generating");
            ListViewItems.Clear();

            // Because of short-circuit evaluation, ResetHomepage runs only when the flag is set.
            // SCREENSHOTS_WARN is checked last, so it decides whether a dialog is shown but not
            // whether the reset happens. REPORTPHISHING_NAG picks which of the two dialogs
            // appears.
            if (removedhomepage && pfxmain.BRO.ResetHomepage() && PfxForm.MngForm.pwSettings.GetProperty(Browsers.SCREENSHOTS_WARN))
            {
                if (PfxForm.MngForm.pwSettings.GetProperty(Browsers.REPORTPHISHING_NAG))
                {
                    new rsMsgNagBrowsers(RestartRequired.GetBrowser(), RestartRequired.ID, Eng.Filesystem.ReadFile(Browsers.REPORTPHISHING_URL_ID), RestartRequired.GetLogo()).Show();
                }
                else
                {
                    new rsMsgNagBrowsers2(RestartRequired.GetBrowser(), former_pos,RestartRequired.ID).Show();
                }
            }

            // The search version of the same logic. If both flags are set, the reset and a dialog
            // can happen twice.
            if (removedsearch && pfxmain.BRO.ResetSearch() && PfxForm.MngForm.pwSettings.GetProperty(Browsers.SCREENSHOTS_WARN))
            {
                if (PfxForm.MngForm.pwSettings.GetProperty(Browsers.REPORTPHISHING_NAG))
                {
                    new rsMsgNagBrowsers(RestartRequired.GetBrowser(), RestartRequired.ID, Eng.Filesystem.ReadFile(Browsers.REPORTPHISHING_URL_ID), RestartRequired.GetLogo()).Show();
                }
                else
                {
                    new rsMsgNagBrowsers2(RestartRequired.GetBrowser(), former_pos, RestartRequired.ID).Show();
                }
            }

            // Replaces the header set earlier when no record had a non-empty sPath.
            if (count == 0)
                lblHeader.Text = LanguageManager.TranslateSpecialWord("SETTING_HEADER_BROWSER_NOT_INSTALLED");
        }

        /// <summary>
        /// On the UI thread, toggles the secure mode in MngBrowser, empties the pinned list and
        /// calls Loader.
        /// </summary>
        public void ResetBrowserInfo()
        {
            listViewItems.InvokeOnUiThread(delegate()
            {
                assembly.MngBrowser.ToggleSecure();
                browsersPinned.Clear();
                Loader();
            });
        }

        /// <summary>
        /// Resets only the first row whose Tag equals the given BrowserInfo, then calls Loader. If
        /// no row matches, nothing is reset or reloaded.
        /// </summary>
        public void ResetMultipleBrowserInfo(BrowserInfo oBrowserInfo, BrowserManager.ResetBrowserProviders resetBrowserProvider)
        {
            listViewItems.InvokeOnUiThread(delegate()
            {
                foreach (ListViewItem oListViewItem in listViewItems.Items)
                {
                    if (oListViewItem.Tag != null && oListViewItem.Tag is BrowserInfo)
                    {
                        BrowserInfo oBrowserInfo2 = (BrowserInfo)oListViewItem.Tag;

                        // Equals is called on the argument, so matching follows BrowserInfo's own
                        // Equals.
                        if (oBrowserInfo.Equals(oBrowserInfo2))
                        {
                            pfxmain.BRO.ResetMultiple(resetBrowserProvider, oBrowserInfo);
                            Loader();

                            // Returns from the delegate, ending the loop over Items right after
                            // Loader has run.
                            return;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Does nothing when sPath equals HOMEPAGE_NOT_FOUND, or for Firefox and Chrome installed
        /// outside their fixed paths. These are the same path rules that grey out those entries in
        /// LoadBrowsers.
        /// </summary>
        public void SetDefaultBrowser(BrowserInfo oBrowserInfo)
        {
            if (oBrowserInfo.sPath != Browsers.HOMEPAGE_NOT_FOUND)
            {
                if (oBrowserInfo._Browser == BrowserSettings.Browser.Firefox && oBrowserInfo._BrowserPath != Browsers.PATH_FIREFOX) return;
                if (oBrowserInfo._Browser == BrowserSettings.Browser.Chrome && oBrowserInfo._BrowserPath != Browsers.PATH_CHROME) return;

                // Keeps the previous selection so it can be written back if applying fails.
                string text = PfxForm.MngForm.pwSettings.GetValue(Browsers.BROWSER_SELECTED_BROWSER);

                // Stores the enum name in upper case; the ignore-case comparison in LoadBrowsers
                // depends on this.
                PfxForm.MngForm.pwSettings.SetValue(Browsers.BROWSER_SELECTED_BROWSER, oBrowserInfo._Browser.ToString().ToUpper());
                // ActiveBrowser changes only when ApplySettings succeeds. On failure the stored
                // value goes back to the old text, so the setting and the active browser do not
                // fall out of step.
                if (PfxForm.MngForm.pwSettings.ApplySettings())
                    assembly.ActiveBrowser = oBrowserInfo._Browser;
                else
                    PfxForm.MngForm.pwSettings.SetValue(Browsers.BROWSER_SELECTED_BROWSER, text);
            }
        }
    }
}
