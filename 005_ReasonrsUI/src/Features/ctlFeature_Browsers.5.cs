/*
 * Builds the list of settings for the browser in ll.SelectedWebBrowser, then the add-on entries
 * found for that browser's ASEP names, and scores each entry for risk. Each browser branch reads
 * home pages, search entries and new-tab pages in a fixed order. Each kept entry becomes a
 * ListViewItem with a title, a risk label, a description and a BrowserObject tag, and a small
 * per-entry helper object carries it to ll.listViewItems through a MethodInvoker. seenNames drops
 * repeats within a pass, and countdetections counts risky rows. Progress values rise through each
 * pass, and the finally block restores the controls and sets cmdRemove from countdetections.
 */
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Reason.rsEngine.Utilities.WebBrowserUtils;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        private sealed partial class ag
        {
            /// <summary>
            /// The entry point that fills the list. The object argument is never read. Work runs
            /// inside try/finally: the inner catch logs any failure so it does not escape, and the
            /// finally block always restores the list, progress and remove-button state, even when
            /// the body stops early. No value is returned. Results reach the UI only as posted
            /// MethodInvoker calls, plus countdetections and the flags on ll. NoInlining tells the
            /// JIT never to inline this method, so it always keeps its own stack frame.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void lm(object ignoredState)
            {
                // The outer try exists only to pair with the finally block. That block must run on
                // every path, after success, after a logged failure, or if the logging call itself
                // throws, so that the list is re-enabled and the progress controls are hidden.
                try
                {
                    // The inner try covers every browser branch and the ASEP pass. If anything
                    // throws here, the rest of the body is skipped. So ll.didload stays unset,
                    // progress is not pushed to 100, and the progress label is not cleared. The
                    // catch below only logs.
                    try
                    {
                        // ll.loading is raised before any reading starts. It is lowered in two
                        // places: at the normal end of the body and again in the finally block.
                        // That way a failure can never leave it set.
                        ll.loading = true;
                        // seenNames is shared by all stages of the chosen browser branch, so a key
                        // taken by an earlier stage blocks a later one. For example, a search
                        // scope whose name equals a home-page URL already listed is skipped. It
                        // uses the default string equality of List<string>.Contains, which is
                        // ordinal and case-sensitive, so two URLs that differ only in letter case
                        // both get a row.
                        List<string> seenNames = new List<string>();
                        // The WebBrowsers.InternetExplorer branch has two stages, home pages and
                        // search scopes. Progress is set to 20 and then 50. At most one branch
                        // runs per call, chosen by ll.SelectedWebBrowser. A browser value with no
                        // branch goes straight to the ASEP pass.
                        if (ll.SelectedWebBrowser == WebBrowsers.InternetExplorer)
                        {
                            // Each stage opens the same way. ll.AqThao1lbf gets a progress value,
                            // then bDNrlyBPyaRdESWM4jcn(100) is called. Across a branch the values
                            // only rise, and the method ends with 100.
                            ll.AqThao1lbf(20);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // The list may be null or empty. Both cases are checked before the
                            // loop, so a browser with no stored home pages just moves on to the
                            // next stage.
                            List<string> homePageUrls = InternetExplorer.getHomePageURLs();
                            if (homePageUrls != null && mWdO5jBPeBAEnPfHRpeU(homePageUrls) > 0)
                            {
                                foreach (string homePageUrl in homePageUrls)
                                {
                                    // A repeated URL is skipped before any other check. Only URLs
                                    // that reach the end of the loop body are recorded, so a URL
                                    // dropped by a later check can still be tried again if it
                                    // appears twice.
                                    if (seenNames.Contains(homePageUrl))
                                    {
                                        continue;
                                    }
                                    // Empty entries are dropped here, before the fixed-string
                                    // comparison below sees them.
                                    if (CTB2tHBP2NU9riDCNv1U(homePageUrl) <= 0)
                                    {
                                        continue;
                                    }
                                    // This is the only comparison in the home-page stages that
                                    // ignores case. An entry equal to this one fixed string, in
                                    // any letter case, is left out of the list.
                                    if (dp4RWyBPsFLVbWFLTmDx(homePageUrl, nm2FQcBPqXZvUU0ixIIa(486080), StringComparison.OrdinalIgnoreCase))
                                    {
                                        continue;
                                    }
                                    // BHXA37BPzCj5HKpbtct9 is applied to every URL-like value in
                                    // this method. When it returns true, the entry is dropped
                                    // before any risk lookup, so it is never counted or shown.
                                    if (BHXA37BPzCj5HKpbtct9(homePageUrl))
                                    {
                                        continue;
                                    }
                                    // The per-entry helper holds this row's ListViewItem and a
                                    // back-reference to the enclosing object. Its method is later
                                    // passed as a MethodInvoker, so the posted call finds the
                                    // finished item. A new helper is made for each entry, so a
                                    // later entry can never overwrite an item that is still
                                    // waiting to be posted.
                                    ah homePageItem = new ah();
                                    homePageItem.ls = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    // The risk comes from the URL alone. riskCategory, an out
                                    // value, decides which of two wrappers the title gets when the
                                    // risk is not NoThreat.
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(homePageUrl, out displayLocation, out riskCategory);
                                    // ll.Qq2hOpWpBw is called once for each entry that passed the
                                    // filters, before its item is built. Each kind of entry passes
                                    // its own fixed string: one for home pages and search pages,
                                    // one for search entries, one for new tabs, and one for
                                    // add-ons.
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174076));
                                    homePageItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = homePageItem.oListViewItem;
                                    // Title rule. With NoThreat the raw URL is shown. Otherwise
                                    // the URL sits between the closing fixed string and one of two
                                    // opening strings: the first when riskCategory matches either
                                    // of the two tested categories, the second in all other cases.
                                    // The same three-way choice is repeated in every browser
                                    // stage.
                                    kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : homePageUrl);
                                    // The first sub-item holds the risk label. Critical and
                                    // Malware share the first label, PUP gets the second, and any
                                    // other risk, including NoThreat, gets an empty label.
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    // The tag records what kind of setting the row came from, here
                                    // HomePages with the URL string. Code that acts on a selected
                                    // row reads this tag instead of the display text, so the title
                                    // wrappers do not affect it.
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.HomePages, homePageUrl));
                                    // Any risk other than NoThreat marks the row and adds one to
                                    // countdetections. When the finally block runs, that counter
                                    // decides whether cmdRemove is enabled.
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    // The description is built up by appending. The first call
                                    // sets a heading from fixed strings and
                                    // ColorTable.HTMLFaceOnWhiteLight. Each later call reads the
                                    // current description back through hRpJ0qBQF3ZhbCJ3VyeX and
                                    // adds one more part, so the order of these calls is the order
                                    // of lines in the description.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486192)));
                                    // The URL line passes the URL first through
                                    // eCVZioBQKwACH429aIHe with 250 and then through
                                    // tGOQ6PBQIx55VIjnwtWU with 100. Every stage that shows a URL
                                    // in a description uses this same pair of calls.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486258), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(homePageUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    // Every post to the UI is guarded by w2hQhhBQm8hddCsG4jGZ(ll).
                                    // When it is true the row is not posted. The count above has
                                    // already gone up, though, and the URL is still added to
                                    // seenNames.
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        // The helper's method is handed to cRNkdABQ7qGi3OtK04Nm
                                        // with ll.listViewItems as the target control. The row is
                                        // passed this way instead of being touched directly from
                                        // this method.
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(homePageItem.gktskSr8Hh));
                                    }
                                    // The key is recorded only after the row is fully built, so
                                    // only accepted entries block later duplicates.
                                    seenNames.Add(homePageUrl);
                                }
                            }
                            // The search-scope stage starts at progress 50. The seenNames entries
                            // left by the home-page stage still apply here.
                            ll.AqThao1lbf(50);
                            bDNrlyBPyaRdESWM4jcn(100);
                            List<InternetExplorer.SearchScope> searchScopes = InternetExplorer.getSearchScopes();
                            if (searchScopes != null && dJRISjBQCw8prEjT1DfH(searchScopes) > 0)
                            {
                                foreach (InternetExplorer.SearchScope searchScope in searchScopes)
                                {
                                    // Name fallback chain: Name, then DisplayName, then a value
                                    // derived from the URL by r1QhZsBQis6D1Pnh8HDW. For example,
                                    // Name "" and DisplayName "Web" give "Web". If both are empty,
                                    // the URL-derived value is used.
                                    string scopeName = CTB2tHBP2NU9riDCNv1U(searchScope.Name) > 0 ? searchScope.Name : searchScope.DisplayName;
                                    if (CTB2tHBP2NU9riDCNv1U(scopeName) == 0)
                                    {
                                        scopeName = (string)r1QhZsBQis6D1Pnh8HDW(searchScope.URL);
                                    }
                                    // Here the check uses the chosen name, not the URL. So two
                                    // scopes with the same name but different URLs give only one
                                    // row, the first one met.
                                    if (seenNames.Contains(scopeName))
                                    {
                                        continue;
                                    }
                                    // The URL must be longer than the home-page limit. A value of
                                    // 2 or less drops the scope, where the home-page stage only
                                    // required a value above 0.
                                    if (CTB2tHBP2NU9riDCNv1U(searchScope.URL) <= 2)
                                    {
                                        continue;
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(searchScope.URL))
                                    {
                                        continue;
                                    }
                                    // Each scope gets its own helper object, which carries its
                                    // list item to the UI in the same way as the home-page helper.
                                    ai searchScopeItem = new ai();
                                    searchScopeItem.lt = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    // Risk is looked up from the scope URL. The scope's name plays
                                    // no part in scoring.
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(searchScope.URL, out displayLocation, out riskCategory);
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174174));
                                    searchScopeItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = searchScopeItem.oListViewItem;
                                    kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), searchScope.URL, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), searchScope.URL, nm2FQcBPqXZvUU0ixIIa(136098))) : searchScope.URL);
                                    // In this stage the labels map differently from the other
                                    // stages. Critical gets the first label, while Malware and PUP
                                    // both get the second, so a Malware scope here shows the label
                                    // that other stages keep for PUP.
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149172) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    // The tag keeps the whole SearchScope object, not just its
                                    // URL, under the SearchPages type.
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.SearchPages, searchScope));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    // Description order: a heading, then the name line only when
                                    // Name is non-empty, then the URL line, then a default marker
                                    // only when the scope is the default.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486292)));
                                    if (CTB2tHBP2NU9riDCNv1U(searchScope.Name) > 0)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486364), searchScope.Name, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486258), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchScope.URL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    // The default marker is joined onto the existing description
                                    // with VYeB8tBQbXDH6LiJWrEL, not with the array join used for
                                    // the other lines.
                                    if (searchScope.IsDefault)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, VYeB8tBQbXDH6LiJWrEL(hRpJ0qBQF3ZhbCJ3VyeX(listItem), nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486400)));
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(searchScopeItem.zYBsI1ZpgV));
                                    }
                                    // The chosen name, not the URL, is what blocks later scopes.
                                    seenNames.Add(scopeName);
                                }
                            }
                        }
                        else if (ll.SelectedWebBrowser == WebBrowsers.Firefox)
                        {
                            // The WebBrowsers.Firefox branch has three stages, a single home page,
                            // search plugins and a single new-tab page, at progress 10, 30 and 50.
                            ll.AqThao1lbf(10);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // Here the home page is one string from KBCIVcBQhmasbf78wA6T, not a
                            // list. It is never added to seenNames, so it cannot block any search
                            // plugin.
                            string homePageUrl = (string)KBCIVcBQhmasbf78wA6T();
                            if (CTB2tHBP2NU9riDCNv1U(homePageUrl) > 0 && !BHXA37BPzCj5HKpbtct9(homePageUrl) && CTB2tHBP2NU9riDCNv1U(homePageUrl) > 0)
                            {
                                // The single home-page row is built the same way as the list-based
                                // home pages in the other branches, with its own helper object.
                                aj loHomePage = new aj();
                                loHomePage.lu = this;
                                string displayLocation = "";
                                string riskCategory = "";
                                ScanObject.Risks riskType = SignatureManager.getRisk_Provider(homePageUrl, out displayLocation, out riskCategory);
                                ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174076));
                                loHomePage.oListViewItem = new ListViewItem();
                                ListViewItem listItem = loHomePage.oListViewItem;
                                kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : homePageUrl);
                                OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.HomePages, homePageUrl));
                                if (riskType != ScanObject.Risks.NoThreat)
                                {
                                    ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                    countdetections++;
                                }
                                dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486192)));
                                dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486258), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(homePageUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                {
                                    cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(loHomePage.ufIsbjQra4));
                                }
                            }
                            ll.AqThao1lbf(30);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // Search plugins come from Firefox.getSearchPlugins(). A null or empty
                            // result skips the stage.
                            List<Firefox.SearchPlugin> lstSearchPlugins = Firefox.getSearchPlugins();
                            if (lstSearchPlugins != null && R5qnW3BQwiyexxxHVQeg(lstSearchPlugins) > 0)
                            {
                                foreach (Firefox.SearchPlugin oSearchPlugin in lstSearchPlugins)
                                {
                                    // Name fallback has four steps: ShortName, then Description,
                                    // then a value derived from Template, then one derived from
                                    // SearchForm. This name is both the duplicate key and, for
                                    // NoThreat plugins, the first part of the title.
                                    string pluginName = CTB2tHBP2NU9riDCNv1U(oSearchPlugin.ShortName) > 0 ? oSearchPlugin.ShortName : oSearchPlugin.Description;
                                    if (CTB2tHBP2NU9riDCNv1U(pluginName) == 0)
                                    {
                                        pluginName = (string)r1QhZsBQis6D1Pnh8HDW(oSearchPlugin.Template);
                                    }
                                    if (CTB2tHBP2NU9riDCNv1U(pluginName) == 0)
                                    {
                                        pluginName = (string)r1QhZsBQis6D1Pnh8HDW(oSearchPlugin.SearchForm);
                                    }
                                    if (seenNames.Contains(pluginName))
                                    {
                                        continue;
                                    }
                                    // A plugin is dropped only when both tests hold: XML is empty
                                    // and SearchForm does not pass the 5 limit. For example, empty
                                    // XML with a SearchForm value of 5 is dropped, while non-empty
                                    // XML keeps the plugin whatever SearchForm holds.
                                    if (CTB2tHBP2NU9riDCNv1U(oSearchPlugin.XML) <= 0 && CTB2tHBP2NU9riDCNv1U(oSearchPlugin.SearchForm) <= 5)
                                    {
                                        continue;
                                    }
                                    // XML and SearchForm are each tested on their own, and a true
                                    // result for either drops the plugin.
                                    if (BHXA37BPzCj5HKpbtct9(oSearchPlugin.XML))
                                    {
                                        continue;
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(oSearchPlugin.SearchForm))
                                    {
                                        continue;
                                    }
                                    ak searchPluginItem = new ak();
                                    searchPluginItem.lv = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    // Template is scored first. SearchForm is scored only when
                                    // Template gives NoThreat, so the category then comes from
                                    // whichever lookup ran last.
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(oSearchPlugin.Template, out displayLocation, out riskCategory);
                                    if (riskType == ScanObject.Risks.NoThreat)
                                    {
                                        riskType = SignatureManager.getRisk_Provider(oSearchPlugin.SearchForm, out displayLocation, out riskCategory);
                                    }
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174174));
                                    searchPluginItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = searchPluginItem.oListViewItem;
                                    // The title uses Template when it is non-empty, otherwise
                                    // SearchForm. This matches the order used for scoring.
                                    string searchUrl = CTB2tHBP2NU9riDCNv1U(oSearchPlugin.Template) > 0 ? oSearchPlugin.Template : oSearchPlugin.SearchForm;
                                    // For NoThreat plugins the title is the plugin name followed
                                    // by the chosen URL between two fixed strings. This differs
                                    // from the home-page stages, which show the bare URL.
                                    kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), searchUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), searchUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : VYeB8tBQbXDH6LiJWrEL(pluginName, nm2FQcBPqXZvUU0ixIIa(136090), searchUrl, nm2FQcBPqXZvUU0ixIIa(136098)));
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.SearchPages, oSearchPlugin));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    // Description order: a heading, the ShortName line when it is
                                    // present, the SearchForm line, the Description line when it
                                    // is present, and finally the default marker.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486474)));
                                    if (CTB2tHBP2NU9riDCNv1U(oSearchPlugin.ShortName) > 0)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), oSearchPlugin.ShortName, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    // This line starts with a different fixed string from the
                                    // other lines, and it always shows SearchForm even when the
                                    // title uses Template.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(275778), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486584), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(oSearchPlugin.SearchForm, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    if (CTB2tHBP2NU9riDCNv1U(oSearchPlugin.Description) > 0)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486620), oSearchPlugin.Description, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    if (oSearchPlugin.IsDefault)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, VYeB8tBQbXDH6LiJWrEL(hRpJ0qBQF3ZhbCJ3VyeX(listItem), nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486670)));
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(searchPluginItem.ynMsVIxb7Z));
                                    }
                                    // The chosen plugin name is recorded. It can also block the
                                    // later new-tab page only if the strings happen to match,
                                    // because the new-tab check below does not consult seenNames.
                                    seenNames.Add(pluginName);
                                }
                            }
                            ll.AqThao1lbf(50);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // The new-tab page is one string from PGyREwBQl5TXmqcpNpd4. Like the
                            // single home page, it does not look in seenNames or add to it.
                            string newTabUrl = (string)PGyREwBQl5TXmqcpNpd4();
                            if (CTB2tHBP2NU9riDCNv1U(newTabUrl) > 0 && !BHXA37BPzCj5HKpbtct9(newTabUrl) && CTB2tHBP2NU9riDCNv1U(newTabUrl) > 0)
                            {
                                al loNewTab = new al();
                                loNewTab.lw = this;
                                string displayLocation = "";
                                string riskCategory = "";
                                ScanObject.Risks riskType = SignatureManager.getRisk_Provider(newTabUrl, out displayLocation, out riskCategory);
                                ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174292));
                                loNewTab.oListViewItem = new ListViewItem();
                                ListViewItem listItem = loNewTab.oListViewItem;
                                kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), newTabUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), newTabUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : newTabUrl);
                                OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                // The tag type is NewTabs, so any later action on this row treats
                                // it as a new-tab setting.
                                shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.NewTabs, newTabUrl));
                                if (riskType != ScanObject.Risks.NoThreat)
                                {
                                    ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                    countdetections++;
                                }
                                dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486744)));
                                dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486258), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(newTabUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                {
                                    cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(loNewTab.KGSszo2vai));
                                }
                            }
                        }
                        else if (ll.SelectedWebBrowser == WebBrowsers.Chrome)
                        {
                            // The WebBrowsers.Chrome branch has three list stages, home pages,
                            // search providers and new tabs, at progress 10, 30 and 50. Each stage
                            // can mark an entry as coming from an extension, which changes its
                            // title, description and risk.
                            ll.AqThao1lbf(10);
                            bDNrlyBPyaRdESWM4jcn(100);
                            List<string> lstHomePageUrls = Chrome.getHomePageURLs();
                            if (lstHomePageUrls != null && mWdO5jBPeBAEnPfHRpeU(lstHomePageUrls) > 0)
                            {
                                foreach (string homePageUrl in lstHomePageUrls)
                                {
                                    if (seenNames.Contains(homePageUrl))
                                    {
                                        continue;
                                    }
                                    if (CTB2tHBP2NU9riDCNv1U(homePageUrl) <= 0)
                                    {
                                        continue;
                                    }
                                    string extensionUrl = "";
                                    string extensionId = "";
                                    // When k0l06aBQ9PmG6Askp1By finds either of two fixed markers
                                    // in the fQpIHuBQa6b2S965vZJ4 form of the URL, the URL is
                                    // treated as an extension page. extensionUrl keeps the URL and
                                    // extensionId is taken from it. This happens before the
                                    // filters below, so a URL that is dropped still went through
                                    // the ID extraction.
                                    if (k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(homePageUrl), nm2FQcBPqXZvUU0ixIIa(486816)) || k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(homePageUrl), nm2FQcBPqXZvUU0ixIIa(486850)))
                                    {
                                        extensionUrl = homePageUrl;
                                        extensionId = (string)Uk6Y4lBQda9AMyASKHjD(homePageUrl);
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(homePageUrl))
                                    {
                                        continue;
                                    }
                                    // A third marker in the same URL form drops the entry, whether
                                    // or not it is an extension page.
                                    if (k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(homePageUrl), nm2FQcBPqXZvUU0ixIIa(486878)))
                                    {
                                        continue;
                                    }
                                    // XgBiDgBQ38yU5KrQHAyM is also called when extensionUrl is
                                    // still "". A true result drops the entry either way.
                                    if (XgBiDgBQ38yU5KrQHAyM(extensionUrl))
                                    {
                                        continue;
                                    }
                                    // Each entry gets a new helper whose method posts its item to
                                    // the list.
                                    am homePageItem = new am();
                                    homePageItem.lx = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(homePageUrl, out displayLocation, out riskCategory);
                                    // An extension page that the signatures do not flag is raised
                                    // to PUP. So every extension home page is shown with at least
                                    // the PUP label and is counted as a detection.
                                    if (riskType == ScanObject.Risks.NoThreat && CTB2tHBP2NU9riDCNv1U(extensionUrl) > 0)
                                    {
                                        riskType = ScanObject.Risks.PUP;
                                    }
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174076));
                                    homePageItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = homePageItem.oListViewItem;
                                    // Extension rows get their own title. It uses the extension
                                    // name from RKg3WoBQNP0l65MgLyaT, or a fixed fallback when
                                    // that name is empty. The URL is shown after two
                                    // ky1XJiBQHdswWYeBiVqe passes with "" as the third argument,
                                    // one using the O7nxxcBQrnpdo43XiK3q value and one using the
                                    // second marker. The title does not depend on riskType.
                                    if (CTB2tHBP2NU9riDCNv1U(extensionUrl) > 0)
                                    {
                                        string extensionName = (string)RKg3WoBQNP0l65MgLyaT(extensionId);
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, VYeB8tBQbXDH6LiJWrEL(CTB2tHBP2NU9riDCNv1U(extensionName) <= 0 ? nm2FQcBPqXZvUU0ixIIa(486914) : (extensionName ?? ""), nm2FQcBPqXZvUU0ixIIa(136090), ky1XJiBQHdswWYeBiVqe(ky1XJiBQHdswWYeBiVqe(fQpIHuBQa6b2S965vZJ4(homePageUrl), fQpIHuBQa6b2S965vZJ4(O7nxxcBQrnpdo43XiK3q()), ""), nm2FQcBPqXZvUU0ixIIa(486850), ""), nm2FQcBPqXZvUU0ixIIa(136098)));
                                        // The extension description has a heading, then the
                                        // extension name line, then the URL line. The name line is
                                        // added even when the name is empty.
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486936)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487022), extensionName, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487078), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(extensionUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    else
                                    {
                                        // Non-extension home pages use the shared three-way title
                                        // rule. Their URL line starts with a different fixed label
                                        // from the one the other browsers use.
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : homePageUrl);
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486192)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(146578), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(homePageUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    // The extra check runs only when the ID value equals 32, and
                                    // only extension pages have a non-empty extensionId.
                                    // ChromeProtectionManager.uFo3pbhmPP returning true raises the
                                    // risk: to Critical when isPolicy is set, otherwise to Malware
                                    // unless the risk is already Critical. For example, PUP with
                                    // isPolicy false becomes Malware, and Critical stays Critical.
                                    if (CTB2tHBP2NU9riDCNv1U(extensionId) == 32)
                                    {
                                        bool isPolicy = false;
                                        if (ChromeProtectionManager.uFo3pbhmPP(extensionId, out isPolicy, !bCie7RBQDC3pSOuiOfMt(), true))
                                        {
                                            if (isPolicy)
                                            {
                                                riskType = ScanObject.Risks.Critical;
                                            }
                                            else if (riskType != ScanObject.Risks.Critical)
                                            {
                                                riskType = ScanObject.Risks.Malware;
                                            }
                                        }
                                    }
                                    // The label is chosen after the raise above, so it reflects
                                    // the final risk. The extension title was already fixed and
                                    // does not depend on the risk.
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    // The tag always holds the original URL, even for extension
                                    // rows whose title shows a shortened form.
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.HomePages, homePageUrl));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(homePageItem.LvbFAxHRUL));
                                    }
                                    // The raw URL is recorded, not the displayed title.
                                    seenNames.Add(homePageUrl);
                                }
                            }
                            ll.AqThao1lbf(30);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // Search providers are matched on Name. The duplicate check runs
                            // before the URL checks, so a blank-named provider blocks the next
                            // blank-named one.
                            List<Chrome.SearchProvider> searchProviders = Chrome.getSearchProviders();
                            if (searchProviders != null && VS8faiBQfvV6Ur6QQDoQ(searchProviders) > 0)
                            {
                                foreach (Chrome.SearchProvider searchProvider in searchProviders)
                                {
                                    if (seenNames.Contains(searchProvider.Name))
                                    {
                                        continue;
                                    }
                                    // A provider is dropped only when both SearchURL and
                                    // SuggestURL are empty. Having either one keeps it.
                                    if (CTB2tHBP2NU9riDCNv1U(searchProvider.SearchURL) <= 0 && CTB2tHBP2NU9riDCNv1U(searchProvider.SuggestURL) <= 0)
                                    {
                                        continue;
                                    }
                                    string extensionUrl = "";
                                    // extensionUrl is taken from Source through
                                    // LH4YtxBQLZmSnueVU8jX only for extension providers with a
                                    // non-empty Source. Otherwise it stays "", and the later name
                                    // and ID helpers receive "".
                                    if (searchProvider.IsExtension && CTB2tHBP2NU9riDCNv1U(searchProvider.Source) > 0)
                                    {
                                        extensionUrl = (string)LH4YtxBQLZmSnueVU8jX(searchProvider.Source);
                                    }
                                    // SearchURL and SuggestURL are each tested on their own, and a
                                    // true result for either drops the provider.
                                    if (BHXA37BPzCj5HKpbtct9(searchProvider.SearchURL))
                                    {
                                        continue;
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(searchProvider.SuggestURL))
                                    {
                                        continue;
                                    }
                                    // The same third marker that drops home pages is checked here,
                                    // against SearchURL only.
                                    if (k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(searchProvider.SearchURL), nm2FQcBPqXZvUU0ixIIa(486878)))
                                    {
                                        continue;
                                    }
                                    if (XgBiDgBQ38yU5KrQHAyM(extensionUrl))
                                    {
                                        continue;
                                    }
                                    an searchProviderItem = new an();
                                    searchProviderItem.ly = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    // Only SearchURL is scored. SuggestURL is shown in the
                                    // description but never affects the risk.
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(searchProvider.SearchURL, out displayLocation, out riskCategory);
                                    // As with home pages, any extension provider the signatures
                                    // leave at NoThreat is raised to PUP, so it is labelled and
                                    // counted.
                                    if (riskType == ScanObject.Risks.NoThreat && searchProvider.IsExtension)
                                    {
                                        riskType = ScanObject.Risks.PUP;
                                    }
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174174));
                                    searchProviderItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = searchProviderItem.oListViewItem;
                                    // Extension providers show the extension name, or a fixed
                                    // fallback when it is empty, followed by SearchURL. The name
                                    // comes from sklxGZBQpvNt0TtH6IkA here, not from the helper
                                    // used for home pages.
                                    if (searchProvider.IsExtension)
                                    {
                                        string extensionName = (string)sklxGZBQpvNt0TtH6IkA(extensionUrl);
                                        string extensionId = (string)Uk6Y4lBQda9AMyASKHjD(extensionUrl);
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, VYeB8tBQbXDH6LiJWrEL(CTB2tHBP2NU9riDCNv1U(extensionName) <= 0 ? nm2FQcBPqXZvUU0ixIIa(486914) : (extensionName ?? ""), nm2FQcBPqXZvUU0ixIIa(136090), searchProvider.SearchURL, nm2FQcBPqXZvUU0ixIIa(136098)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487134)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487226), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchProvider.SearchURL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        if (CTB2tHBP2NU9riDCNv1U(extensionName) > 0)
                                        {
                                            dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487022), extensionName, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        }
                                        // The same 32-value ID check and raise as for home pages.
                                        // It happens inside the extension branch, after the title,
                                        // which does not depend on the risk.
                                        if (CTB2tHBP2NU9riDCNv1U(extensionId) == 32)
                                        {
                                            bool isPolicy = false;
                                            if (ChromeProtectionManager.uFo3pbhmPP(extensionId, out isPolicy, !bCie7RBQDC3pSOuiOfMt(), true))
                                            {
                                                if (isPolicy)
                                                {
                                                    riskType = ScanObject.Risks.Critical;
                                                }
                                                else if (riskType != ScanObject.Risks.Critical)
                                                {
                                                    riskType = ScanObject.Risks.Malware;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A non-extension provider's title uses the shared risk
                                        // rule. The NoThreat form is Name followed by SearchURL.
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), searchProvider.SearchURL, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), searchProvider.SearchURL, nm2FQcBPqXZvUU0ixIIa(136098))) : VYeB8tBQbXDH6LiJWrEL(searchProvider.Name, nm2FQcBPqXZvUU0ixIIa(136090), searchProvider.SearchURL, nm2FQcBPqXZvUU0ixIIa(136098)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487262)));
                                        if (CTB2tHBP2NU9riDCNv1U(searchProvider.Name) > 0)
                                        {
                                            dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487340), searchProvider.Name, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        }
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486258), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchProvider.SearchURL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        // The suggest line is added only when SuggestURL is
                                        // non-empty. Its label differs from the search URL line's.
                                        if (CTB2tHBP2NU9riDCNv1U(searchProvider.SuggestURL) > 0)
                                        {
                                            dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487362), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchProvider.SuggestURL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        }
                                        // The policy marker is added only for non-extension
                                        // providers. Extension providers get policy handling
                                        // through the risk raise instead.
                                        if (searchProvider.IsPolicy)
                                        {
                                            dDqjoKBQTxDXZM0PGlYr(listItem, VYeB8tBQbXDH6LiJWrEL(hRpJ0qBQF3ZhbCJ3VyeX(listItem), nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487412)));
                                        }
                                    }
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.SearchPages, searchProvider));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(searchProviderItem.xYoFHAHFVO));
                                    }
                                    // Name is recorded, including an empty Name, which then blocks
                                    // any later provider without a name.
                                    seenNames.Add(searchProvider.Name);
                                }
                            }
                            ll.AqThao1lbf(50);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // New tabs come from Chrome.getNewTabs() and are matched on URL. The
                            // same extension, marker and raise rules as for search providers apply
                            // here.
                            List<Chrome.NewTab> newTabs = Chrome.getNewTabs();
                            if (newTabs != null && Ay8yhnBQSl2TZLDdBXZh(newTabs) > 0)
                            {
                                foreach (Chrome.NewTab newTab in newTabs)
                                {
                                    if (seenNames.Contains(newTab.URL))
                                    {
                                        continue;
                                    }
                                    if (CTB2tHBP2NU9riDCNv1U(newTab.URL) <= 0)
                                    {
                                        continue;
                                    }
                                    string extensionUrl = "";
                                    // As with providers, extensionUrl is set only for extension
                                    // entries with a non-empty Source.
                                    if (newTab.IsExtension && CTB2tHBP2NU9riDCNv1U(newTab.Source) > 0)
                                    {
                                        extensionUrl = (string)LH4YtxBQLZmSnueVU8jX(newTab.Source);
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(newTab.URL))
                                    {
                                        continue;
                                    }
                                    if (k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(newTab.URL), nm2FQcBPqXZvUU0ixIIa(486878)))
                                    {
                                        continue;
                                    }
                                    if (XgBiDgBQ38yU5KrQHAyM(extensionUrl))
                                    {
                                        continue;
                                    }
                                    ao newTabItem = new ao();
                                    newTabItem.lz = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    // Scoring is on the new-tab URL, and an unflagged extension
                                    // entry is raised to PUP.
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(newTab.URL, out displayLocation, out riskCategory);
                                    if (riskType == ScanObject.Risks.NoThreat && newTab.IsExtension)
                                    {
                                        riskType = ScanObject.Risks.PUP;
                                    }
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174292));
                                    newTabItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = newTabItem.oListViewItem;
                                    if (newTab.IsExtension)
                                    {
                                        // Extension new tabs reuse the provider helpers for the
                                        // extension name and ID, but have their own heading
                                        // string.
                                        string extensionName = (string)sklxGZBQpvNt0TtH6IkA(extensionUrl);
                                        string extensionId = (string)Uk6Y4lBQda9AMyASKHjD(extensionUrl);
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, VYeB8tBQbXDH6LiJWrEL(CTB2tHBP2NU9riDCNv1U(extensionName) <= 0 ? nm2FQcBPqXZvUU0ixIIa(486914) : (extensionName ?? ""), nm2FQcBPqXZvUU0ixIIa(136090), newTab.URL, nm2FQcBPqXZvUU0ixIIa(136098)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487560)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487226), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(newTab.URL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        if (CTB2tHBP2NU9riDCNv1U(extensionName) > 0)
                                        {
                                            dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487022), extensionName, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                        }
                                        if (CTB2tHBP2NU9riDCNv1U(extensionId) == 32)
                                        {
                                            bool isPolicy = false;
                                            if (ChromeProtectionManager.uFo3pbhmPP(extensionId, out isPolicy, !bCie7RBQDC3pSOuiOfMt(), true))
                                            {
                                                if (isPolicy)
                                                {
                                                    riskType = ScanObject.Risks.Critical;
                                                }
                                                else if (riskType != ScanObject.Risks.Critical)
                                                {
                                                    riskType = ScanObject.Risks.Malware;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-extension new tabs show the URL under the shared
                                        // risk rule, with the new-tab heading used by the Firefox
                                        // stage.
                                        kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), newTab.URL, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), newTab.URL, nm2FQcBPqXZvUU0ixIIa(136098))) : newTab.URL);
                                        dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486744)));
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(146578), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(newTab.URL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    // The tag holds the whole NewTab object under NewTabs.
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.NewTabs, newTab));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(newTabItem.zn6FUDtcDi));
                                    }
                                    // The new-tab URL is recorded.
                                    seenNames.Add(newTab.URL);
                                }
                            }
                        }
                        else if (ll.SelectedWebBrowser == WebBrowsers.MicrosoftEdge)
                        {
                            // The WebBrowsers.MicrosoftEdge branch has three stages, a home-page
                            // list, one search page and a search-scope list, at progress 20, 40
                            // and 60.
                            ll.AqThao1lbf(20);
                            bDNrlyBPyaRdESWM4jcn(100);
                            List<string> lstHomePageUrls = MicrosoftEdge.getHomePageURLs();
                            if (lstHomePageUrls != null && mWdO5jBPeBAEnPfHRpeU(lstHomePageUrls) > 0)
                            {
                                foreach (string homePageUrl in lstHomePageUrls)
                                {
                                    if (seenNames.Contains(homePageUrl))
                                    {
                                        continue;
                                    }
                                    if (CTB2tHBP2NU9riDCNv1U(homePageUrl) <= 0)
                                    {
                                        continue;
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(homePageUrl))
                                    {
                                        continue;
                                    }
                                    ap homePageItem = new ap();
                                    homePageItem.ma = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(homePageUrl, out displayLocation, out riskCategory);
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174076));
                                    homePageItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = homePageItem.oListViewItem;
                                    // For NoThreat the title is the URL, except that when
                                    // hbbI6EBQkmbRrZWKZ4MR matches the URL against a fixed string,
                                    // a fixed replacement text is shown instead. Risky entries
                                    // still use the shared wrapper rule.
                                    kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), homePageUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : (hbbI6EBQkmbRrZWKZ4MR(homePageUrl, nm2FQcBPqXZvUU0ixIIa(230974)) ? nm2FQcBPqXZvUU0ixIIa(487654) : homePageUrl));
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.HomePages, homePageUrl));
                                    // The description is written before the row is marked. In this
                                    // branch the marking comes after the description, but the
                                    // result is the same as in the other branches.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486192)));
                                    dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(146578), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(homePageUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(homePageItem.lWGFlU8BOD));
                                    }
                                    seenNames.Add(homePageUrl);
                                }
                            }
                            ll.AqThao1lbf(40);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // The single search page comes from FqHopeBQVhsqTSbnCc0p. It is not
                            // checked against seenNames and is not added to it.
                            string searchPageUrl = (string)FqHopeBQVhsqTSbnCc0p();
                            if (CTB2tHBP2NU9riDCNv1U(searchPageUrl) > 0 && !BHXA37BPzCj5HKpbtct9(searchPageUrl) && CTB2tHBP2NU9riDCNv1U(searchPageUrl) > 0)
                            {
                                aq searchPageItem = new aq();
                                searchPageItem.mb = this;
                                string displayLocation = "";
                                string riskCategory = "";
                                ScanObject.Risks riskType = SignatureManager.getRisk_Provider(searchPageUrl, out displayLocation, out riskCategory);
                                // This entry passes the home-page string to ll.Qq2hOpWpBw and is
                                // tagged BrowserObjectTypes.HomePages below. So wherever rows are
                                // handled by tag, it is handled like a home page, not a search
                                // page.
                                ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174076));
                                searchPageItem.oListViewItem = new ListViewItem();
                                ListViewItem listItem = searchPageItem.oListViewItem;
                                kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), searchPageUrl, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), searchPageUrl, nm2FQcBPqXZvUU0ixIIa(136098))) : searchPageUrl);
                                OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.HomePages, searchPageUrl));
                                // The description has its own heading string, then the URL line
                                // with the same label as the Edge home pages.
                                dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487720)));
                                dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(146578), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchPageUrl, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                if (riskType != ScanObject.Risks.NoThreat)
                                {
                                    ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                    countdetections++;
                                }
                                if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                {
                                    cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(searchPageItem.oEtFp6c8Od));
                                }
                            }
                            ll.AqThao1lbf(60);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // Edge search scopes are matched on URL. The empty-URL check comes
                            // before the duplicate check, so an empty URL never reaches seenNames.
                            List<MicrosoftEdge.SearchScope> searchScopes = MicrosoftEdge.getSearchScopes();
                            if (searchScopes != null && gHRAZOBQPSyROMW1BXQp(searchScopes) > 0)
                            {
                                foreach (MicrosoftEdge.SearchScope searchScope in searchScopes)
                                {
                                    if (CTB2tHBP2NU9riDCNv1U(searchScope.URL) <= 0)
                                    {
                                        continue;
                                    }
                                    if (seenNames.Contains(searchScope.URL))
                                    {
                                        continue;
                                    }
                                    if (BHXA37BPzCj5HKpbtct9(searchScope.URL))
                                    {
                                        continue;
                                    }
                                    ar searchScopeItem = new ar();
                                    searchScopeItem.mc = this;
                                    string displayLocation = "";
                                    string riskCategory = "";
                                    ScanObject.Risks riskType = SignatureManager.getRisk_Provider(searchScope.URL, out displayLocation, out riskCategory);
                                    ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174174));
                                    searchScopeItem.oListViewItem = new ListViewItem();
                                    ListViewItem listItem = searchScopeItem.oListViewItem;
                                    // The NoThreat title is Name followed by the URL. An empty
                                    // Name still goes in, leaving only the wrapped URL after it.
                                    kdDIKsBQBcl2Kcvu2Pbx(listItem, riskType != ScanObject.Risks.NoThreat ? (bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(145874)) || bk4gWaBQRohumn5bFMhI(riskCategory, nm2FQcBPqXZvUU0ixIIa(146392)) ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486134), searchScope.URL, nm2FQcBPqXZvUU0ixIIa(136098)) : PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(486096), searchScope.URL, nm2FQcBPqXZvUU0ixIIa(136098))) : VYeB8tBQbXDH6LiJWrEL(searchScope.Name, nm2FQcBPqXZvUU0ixIIa(136090), searchScope.URL, nm2FQcBPqXZvUU0ixIIa(136098)));
                                    OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(listItem), riskType == ScanObject.Risks.Critical || riskType == ScanObject.Risks.Malware ? nm2FQcBPqXZvUU0ixIIa(149120) : riskType == ScanObject.Risks.PUP ? nm2FQcBPqXZvUU0ixIIa(149172) : "");
                                    shAa3SBQvZvDNytaAlrZ(listItem, new BrowserObject(BrowserObject.BrowserObjectTypes.SearchPages, searchScope));
                                    if (riskType != ScanObject.Risks.NoThreat)
                                    {
                                        ee3ALDBQEgq5Rmm6TQJF(listItem, true);
                                        countdetections++;
                                    }
                                    // Description order: a heading, the Name line when it is
                                    // present, the URL line, and then the default marker for the
                                    // default scope.
                                    dDqjoKBQTxDXZM0PGlYr(listItem, PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(486292)));
                                    if (CTB2tHBP2NU9riDCNv1U(searchScope.Name) > 0)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), searchScope.Name, (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    }
                                    dDqjoKBQTxDXZM0PGlYr(listItem, JEx3a4BQj1eVr8uKjnCv(new string[] { (string)hRpJ0qBQF3ZhbCJ3VyeX(listItem), (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(146578), (string)tGOQ6PBQIx55VIjnwtWU(eCVZioBQKwACH429aIHe(searchScope.URL, 250, nm2FQcBPqXZvUU0ixIIa(148106)), 100, nm2FQcBPqXZvUU0ixIIa(157436)), (string)nm2FQcBPqXZvUU0ixIIa(141898) }));
                                    if (searchScope.IsDefault)
                                    {
                                        dDqjoKBQTxDXZM0PGlYr(listItem, VYeB8tBQbXDH6LiJWrEL(hRpJ0qBQF3ZhbCJ3VyeX(listItem), nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, nm2FQcBPqXZvUU0ixIIa(487790)));
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(searchScopeItem.OkRFdWiUj0));
                                    }
                                    // The URL is recorded. The ASEP pass that follows starts with
                                    // a fresh list, so these entries have no effect there.
                                    seenNames.Add(searchScope.URL);
                                }
                            }
                        }
                        // The ASEP pass runs after any browser branch, and also for browsers
                        // without one, but only when ASEPs has a non-null, non-empty list for the
                        // selected browser. Without that list the method goes straight to the
                        // closing steps.
                        if (ASEPs.ContainsKey(ll.SelectedWebBrowser) && ASEPs[ll.SelectedWebBrowser] != null && mWdO5jBPeBAEnPfHRpeU(ASEPs[ll.SelectedWebBrowser]) > 0)
                        {
                            // progressState holds asepindex. The posted progress update reads it
                            // through this shared object, and the per-asep and per-row helpers
                            // keep references to it.
                            at progressState = new at();
                            progressState.md = this;
                            // Progress is set to 60 at the start of this pass. For the
                            // MicrosoftEdge branch that value was already reached by its last
                            // stage.
                            ll.AqThao1lbf(60);
                            bDNrlyBPyaRdESWM4jcn(100);
                            // asepObjects is replaced with a new list for each asep before it is
                            // filled, so no results carry over from the previous asep.
                            List<ASEPObject> asepObjects = null;
                            progressState.asepindex = 0;
                            // seenNames is replaced so that names from the browser-setting stages
                            // cannot block add-on rows. From here on it holds only add-on names.
                            seenNames = new List<string>();
                            foreach (string asep in ASEPs[ll.SelectedWebBrowser])
                            {
                                // Each asep gets its own holder with the asep string. The label
                                // update posted for it reads this holder, so it always sees its
                                // own asep even after the loop has moved on.
                                au asepState = new au();
                                asepState.me = progressState;
                                asepState.mf = this;
                                asepState.asep = asep;
                                // The try is per asep. A failure while reading or listing one asep
                                // is logged by the catch below, and the loop goes on to the next
                                // asep.
                                try
                                {
                                    // The cancel-style check runs both before and after the
                                    // lookup. When it becomes true, the loop stops and no more
                                    // aseps are read.
                                    if (w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        break;
                                    }
                                    asepObjects = new List<ASEPObject>();
                                    // getASEPMatchingResourceObjects fills the list through its
                                    // ref argument. The first argument is passed as an empty
                                    // string.
                                    global::Reason.rsEngine.ASEPs.getASEPMatchingResourceObjects("", asepState.asep, ref asepObjects);
                                    if (w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        break;
                                    }
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.lblProgress, new MethodInvoker(asepState.ThrFBxMxvw));
                                    }
                                    // asepindex goes up before the progress update is posted, so
                                    // after the first asep the posted method reads 1, after the
                                    // second 2, and so on.
                                    progressState.asepindex++;
                                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                    {
                                        cRNkdABQ7qGi3OtK04Nm(ll.progressBar, new MethodInvoker(progressState.KCIFX9Zhgf));
                                    }
                                    // Within one asep, every object passes a path check, an
                                    // optional branch for its ASEP kind that sets the name,
                                    // description and skip flag, a membership check, and finally
                                    // scoring and posting.
                                    foreach (ASEPObject asepObject in asepObjects)
                                    {
                                        bool skip = false;
                                        // The name starts as DisplayName. The description starts
                                        // with a line naming the object's own ASEP through
                                        // jeJtQqBQGXImUinAPnHE.
                                        string name = asepObject.DisplayName;
                                        string description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487850), (string)jeJtQqBQGXImUinAPnHE(asepObject.ASEP), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                        // ll.ASEPPathObjetcs groups objects by the
                                        // fQpIHuBQa6b2S965vZJ4 form of FilePath. The first object
                                        // for a path creates the group and can get a row. Later
                                        // objects with the same path are added to that group and
                                        // skipped. For example, two objects sharing one path give
                                        // one row, with both objects in the group.
                                        if (ll.ASEPPathObjetcs.ContainsKey((string)fQpIHuBQa6b2S965vZJ4(asepObject.FilePath)))
                                        {
                                            ll.ASEPPathObjetcs[(string)fQpIHuBQa6b2S965vZJ4(asepObject.FilePath)].Add(asepObject);
                                            skip = true;
                                        }
                                        else
                                        {
                                            ll.ASEPPathObjetcs.Add((string)fQpIHuBQa6b2S965vZJ4(asepObject.FilePath), new List<ASEPObject>() { asepObject });
                                        }
                                        if (!skip)
                                        {
                                            // The branch is chosen by matching the object's ASEP
                                            // to fixed strings, and at most one branch runs. Some
                                            // branches set skip early but still finish building
                                            // the name and description. An ASEP matching no branch
                                            // keeps DisplayName and the single-line description.
                                            if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(148716)))
                                            {
                                                // A FileObject is made only when none exists.
                                                // hCyupFBQutiNNBALmioH returning true, or a fixed
                                                // value in Data1, sets skip.
                                                if (asepObject.FileObject == null)
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                }
                                                if (hCyupFBQutiNNBALmioH(asepObject.FileObject, true))
                                                {
                                                    skip = true;
                                                }
                                                if (hbbI6EBQkmbRrZWKZ4MR(asepObject.Data1, nm2FQcBPqXZvUU0ixIIa(487886)))
                                                {
                                                    skip = true;
                                                }
                                                // The name becomes Data1. A repeated Data1 gets
                                                // CLSID added between two fixed strings, so the row
                                                // can still be shown.
                                                name = asepObject.Data1;
                                                if (seenNames.Contains(name))
                                                {
                                                    name = (string)VYeB8tBQbXDH6LiJWrEL(name, nm2FQcBPqXZvUU0ixIIa(136090), asepObject.CLSID, nm2FQcBPqXZvUU0ixIIa(136098));
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), asepObject.Data1, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486620), asepObject.Data2, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149816)))
                                            {
                                                // When qCwc4yBQAKeHqWgXJ3M3 accepts the path, a new
                                                // FileObject replaces any existing one. The name is
                                                // built from the first non-empty of two file values,
                                                // the publisher text when present, and FileName
                                                // between two fixed strings. If both values are
                                                // empty, the name stays DisplayName.
                                                if (qCwc4yBQAKeHqWgXJ3M3(asepObject.FilePath))
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                    if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject)) > 0)
                                                    {
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                    else if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject)) > 0)
                                                    {
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                }
                                                else
                                                {
                                                    // When the path is not accepted, Data1 is used as
                                                    // the name.
                                                    name = asepObject.Data1;
                                                }
                                                // In this branch a repeated name is skipped, not
                                                // given a suffix.
                                                if (seenNames.Contains(name))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149672)))
                                            {
                                                if (asepObject.FileObject == null)
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                }
                                                // hCyupFBQutiNNBALmioH returning true, or a Disabled
                                                // state, sets skip. Disabled entries of this kind
                                                // are never listed.
                                                if (hCyupFBQutiNNBALmioH(asepObject.FileObject, true))
                                                {
                                                    skip = true;
                                                }
                                                if (asepObject.State == ASEPObject.States.Disabled)
                                                {
                                                    skip = true;
                                                }
                                                // The name is Data1, with Data2 added after a fixed
                                                // separator when Data2 is present.
                                                name = (string)Lkahb6BQQciiG6JaYTFe(asepObject.Data1, CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.Data2) : "");
                                                // A repeated name gets CLSID added, unless
                                                // hbbI6EBQkmbRrZWKZ4MR matches CLSID against the
                                                // name. In every other case, including every first
                                                // occurrence, a fixed suffix is added instead. So
                                                // each non-repeated name of this kind ends with that
                                                // suffix.
                                                if (seenNames.Contains(name) && !hbbI6EBQkmbRrZWKZ4MR(asepObject.CLSID, name))
                                                {
                                                    name = (string)VYeB8tBQbXDH6LiJWrEL(name, nm2FQcBPqXZvUU0ixIIa(136090), asepObject.CLSID, nm2FQcBPqXZvUU0ixIIa(136098));
                                                }
                                                else
                                                {
                                                    name = (string)Lkahb6BQQciiG6JaYTFe(name, nm2FQcBPqXZvUU0ixIIa(487928));
                                                }
                                                // The description adds Data1, then Data3, then Data2
                                                // when each is present. Data3 uses the same label as
                                                // Data2 does in other branches, and Data2 gets its
                                                // own label.
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), asepObject.Data1, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data3) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486620), asepObject.Data3, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487956), asepObject.Data2, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149786)))
                                            {
                                                // The name is built the same way as in the previous
                                                // branch. A repeated name gets a CLSID suffix, but
                                                // first occurrences are not given the fixed suffix
                                                // here.
                                                name = (string)Lkahb6BQQciiG6JaYTFe(asepObject.Data1, CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.Data2) : "");
                                                if (seenNames.Contains(name) && !hbbI6EBQkmbRrZWKZ4MR(asepObject.CLSID, name))
                                                {
                                                    name = (string)VYeB8tBQbXDH6LiJWrEL(name, nm2FQcBPqXZvUU0ixIIa(136090), asepObject.CLSID, nm2FQcBPqXZvUU0ixIIa(136098));
                                                }
                                                // A separate suffix is added only when
                                                // k0l06aBQ9PmG6Askp1By does not find a fixed marker
                                                // in the fQpIHuBQa6b2S965vZJ4 form of the name. A
                                                // name that already has the marker is left
                                                // unchanged.
                                                if (!k0l06aBQ9PmG6Askp1By(fQpIHuBQa6b2S965vZJ4(name), nm2FQcBPqXZvUU0ixIIa(487998)))
                                                {
                                                    name = (string)Lkahb6BQQciiG6JaYTFe(name, nm2FQcBPqXZvUU0ixIIa(488012));
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), asepObject.Data1, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data3) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486620), asepObject.Data3, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(487956), asepObject.Data2, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149710)))
                                            {
                                                // source keeps the file value used for the name. It
                                                // becomes the description's name line when Data1 is
                                                // empty.
                                                string source = "";
                                                if (qCwc4yBQAKeHqWgXJ3M3(asepObject.FilePath))
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                    if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject)) > 0)
                                                    {
                                                        source = (string)NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject);
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                    else if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject)) > 0)
                                                    {
                                                        source = (string)xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject);
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                }
                                                else
                                                {
                                                    name = asepObject.DisplayName;
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), asepObject.Data1, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                else if (CTB2tHBP2NU9riDCNv1U(source) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), source, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                // A repeated name is skipped here too.
                                                if (seenNames.Contains(name))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149742)))
                                            {
                                                // This branch does not change the name or
                                                // description. It only sets skip, testing
                                                // hCyupFBQutiNNBALmioH, then Data2, then Data3, and
                                                // stops at the first test that is true.
                                                if (asepObject.FileObject == null)
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                }
                                                if (hCyupFBQutiNNBALmioH(asepObject.FileObject, true))
                                                {
                                                    skip = true;
                                                }
                                                else if (BHXA37BPzCj5HKpbtct9(asepObject.Data2))
                                                {
                                                    skip = true;
                                                }
                                                else if (BHXA37BPzCj5HKpbtct9(asepObject.Data3))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149008)))
                                            {
                                                // This works like the first branch, except that a
                                                // repeated name gets a CLSID suffix only when CLSID
                                                // is non-empty, and otherwise stays a duplicate. The
                                                // description values also pass through
                                                // eCVZioBQKwACH429aIHe with 100.
                                                if (asepObject.FileObject == null)
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                }
                                                if (hCyupFBQutiNNBALmioH(asepObject.FileObject, true))
                                                {
                                                    skip = true;
                                                }
                                                name = asepObject.Data1;
                                                if (seenNames.Contains(name))
                                                {
                                                    name = (string)Lkahb6BQQciiG6JaYTFe(name, CTB2tHBP2NU9riDCNv1U(asepObject.CLSID) > 0 ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(136090), asepObject.CLSID, nm2FQcBPqXZvUU0ixIIa(136098)) : "");
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), (string)eCVZioBQKwACH429aIHe(asepObject.Data1, 100, nm2FQcBPqXZvUU0ixIIa(148106)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data2) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486620), (string)eCVZioBQKwACH429aIHe(asepObject.Data2, 100, nm2FQcBPqXZvUU0ixIIa(148106)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSIDName) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488032), (string)eCVZioBQKwACH429aIHe(asepObject.CLSIDName, 100, nm2FQcBPqXZvUU0ixIIa(148106)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149394)) || bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149532)) || bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149566)) || bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149642)) || bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149470)))
                                            {
                                                // For this group of ASEP kinds, the name is
                                                // CLSIDName with Data1 between fixed strings when
                                                // Data1 is present. No duplicate check is done, so
                                                // repeats can get more than one row.
                                                name = (string)Lkahb6BQQciiG6JaYTFe(asepObject.CLSIDName, CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0 ? PLq3usBQUb7LXlabuaxR(nm2FQcBPqXZvUU0ixIIa(136090), asepObject.Data1, nm2FQcBPqXZvUU0ixIIa(136098)) : "");
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.Data1) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(486548), asepObject.Data1, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSIDName) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488072), asepObject.CLSIDName, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSID) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488120), asepObject.CLSID, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149442)))
                                            {
                                                // Name fallback: CLSIDName, then
                                                // IJ91lPBQ4n5AEaXn4crl of the path, then
                                                // NCLWRUBQ6Y79JNL2YaHh of the path. Only the CLSID
                                                // line is added to the description.
                                                name = (string)(CTB2tHBP2NU9riDCNv1U(asepObject.CLSIDName) > 0 ? asepObject.CLSIDName : CTB2tHBP2NU9riDCNv1U(IJ91lPBQ4n5AEaXn4crl(asepObject.FilePath)) > 0 ? IJ91lPBQ4n5AEaXn4crl(asepObject.FilePath) : NCLWRUBQ6Y79JNL2YaHh(asepObject.FilePath));
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSID) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488120), asepObject.CLSID, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149606)))
                                            {
                                                // This uses the same naming and CLSID line as the
                                                // branch above, for a different ASEP string.
                                                name = (string)(CTB2tHBP2NU9riDCNv1U(asepObject.CLSIDName) > 0 ? asepObject.CLSIDName : CTB2tHBP2NU9riDCNv1U(IJ91lPBQ4n5AEaXn4crl(asepObject.FilePath)) > 0 ? IJ91lPBQ4n5AEaXn4crl(asepObject.FilePath) : NCLWRUBQ6Y79JNL2YaHh(asepObject.FilePath));
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSID) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488120), asepObject.CLSID, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149410)))
                                            {
                                                // The name is CLSIDName as it stands, even when
                                                // empty. The description adds the CLSIDName and
                                                // CLSID lines when they are present.
                                                name = asepObject.CLSIDName;
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSIDName) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488072), asepObject.CLSIDName, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                if (CTB2tHBP2NU9riDCNv1U(asepObject.CLSID) > 0)
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488120), asepObject.CLSID, (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                            }
                                            else if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(149510)))
                                            {
                                                // This has the same file-based naming as the earlier
                                                // file branch, but falls back to DisplayName and
                                                // skips repeated names.
                                                if (qCwc4yBQAKeHqWgXJ3M3(asepObject.FilePath))
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                    if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject)) > 0)
                                                    {
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)NlDlqNBQxyR3Z1ZGSxZF(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                    else if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject)) > 0)
                                                    {
                                                        name = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { (string)xFgTMPBQWwpTK6Pmtoti(asepObject.FileObject), (string)(CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePublisher) > 0 ? Lkahb6BQQciiG6JaYTFe(nm2FQcBPqXZvUU0ixIIa(302450), asepObject.FileObject.FilePublisher) : ""), (string)nm2FQcBPqXZvUU0ixIIa(136090), asepObject.FileObject.FileName, (string)nm2FQcBPqXZvUU0ixIIa(136098) });
                                                    }
                                                }
                                                else
                                                {
                                                    name = asepObject.DisplayName;
                                                }
                                                if (seenNames.Contains(name))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            // This test uses the current asep string, not the
                                            // object's own ASEP. When P4s6y3BQ1XdNb91TlGIX is true
                                            // for both fixed strings, a line with the
                                            // LugQ3TBQJ1po4hHCgUjX form of FilePath is added.
                                            if (P4s6y3BQ1XdNb91TlGIX(asepState.asep, nm2FQcBPqXZvUU0ixIIa(149008)) && P4s6y3BQ1XdNb91TlGIX(asepState.asep, nm2FQcBPqXZvUU0ixIIa(148716)))
                                            {
                                                description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157210), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(488158), (string)LugQ3TBQJ1po4hHCgUjX(asepObject.FilePath), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                            }
                                            // An object whose ASEP is not in the selected
                                            // browser's ASEPs list is skipped. The check is
                                            // ordinal and case-sensitive.
                                            if (!skip && !ASEPs[ll.SelectedWebBrowser].Contains(asepObject.ASEP))
                                            {
                                                skip = true;
                                            }
                                            if (!skip)
                                            {
                                                // The row helper keeps references to both the
                                                // per-asep holder and the shared progress object,
                                                // along with the back-reference, for the method
                                                // posted below.
                                                av addonItem = new av();
                                                addonItem.mg = asepState;
                                                addonItem.mh = progressState;
                                                addonItem.mi = this;
                                                // A FileObject is made here only for objects that
                                                // still have none and have a path. A ScanObject is
                                                // attached only when GKFMl2BQnHgGJuxbKSg4 gives a
                                                // non-empty value.
                                                if (asepObject.FileObject == null && CTB2tHBP2NU9riDCNv1U(asepObject.FilePath) > 0)
                                                {
                                                    asepObject.FileObject = new FileObject(asepObject.FilePath);
                                                    if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(GKFMl2BQnHgGJuxbKSg4(asepObject.FileObject)) > 0)
                                                    {
                                                        asepObject.FileObject.ScanObject = new ScanObject((string)GKFMl2BQnHgGJuxbKSg4(asepObject.FileObject));
                                                    }
                                                }
                                                // The S6TkTKBQXhoFjulAFO3K value is added after the
                                                // fixed separator, but only when the name contains
                                                // neither the separator nor that value. For example,
                                                // "Tool" with value "Maker" becomes "Tool", the
                                                // separator, then "Maker", while a name that already
                                                // has the separator is left unchanged.
                                                if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(S6TkTKBQXhoFjulAFO3K(asepObject.FileObject)) > 0 && !k0l06aBQ9PmG6Askp1By(name, nm2FQcBPqXZvUU0ixIIa(302450)) && !k0l06aBQ9PmG6Askp1By(name, S6TkTKBQXhoFjulAFO3K(asepObject.FileObject)))
                                                {
                                                    name = (string)PLq3usBQUb7LXlabuaxR(name, nm2FQcBPqXZvUU0ixIIa(302450), S6TkTKBQXhoFjulAFO3K(asepObject.FileObject));
                                                }
                                                // The score starts from LmOmEcBQYxpibx6AaatY.
                                                int riskScore = LmOmEcBQYxpibx6AaatY(asepObject);
                                                // A file for which hCyupFBQutiNNBALmioH is true
                                                // forces the score to 0, which means no label. The
                                                // raises below are not tried in that case.
                                                if (asepObject.FileObject != null && CTB2tHBP2NU9riDCNv1U(asepObject.FileObject.FilePath) > 0 && hCyupFBQutiNNBALmioH(asepObject.FileObject, true))
                                                {
                                                    riskScore = 0;
                                                }
                                                else if (riskScore <= 30)
                                                {
                                                    // Raises are tried only for scores of 30 or less. A
                                                    // marker in Data1 sets 51. For the extension ASEP
                                                    // kind with a DisplayName value of 32, a true result
                                                    // from ChromeProtectionManager sets 90 with isPolicy
                                                    // or 50 without, replacing the 51. Any exception is
                                                    // swallowed and the score reached so far is kept.
                                                    try
                                                    {
                                                        if (k0l06aBQ9PmG6Askp1By(asepObject.Data1, nm2FQcBPqXZvUU0ixIIa(488202)))
                                                        {
                                                            riskScore = 51;
                                                        }
                                                        if (bk4gWaBQRohumn5bFMhI(asepObject.ASEP, nm2FQcBPqXZvUU0ixIIa(148716)) && CTB2tHBP2NU9riDCNv1U(asepObject.DisplayName) == 32)
                                                        {
                                                            bool isPolicy = false;
                                                            if (ChromeProtectionManager.uFo3pbhmPP(asepObject.DisplayName, out isPolicy, !bCie7RBQDC3pSOuiOfMt(), true))
                                                            {
                                                                riskScore = isPolicy ? 90 : 50;
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                // Score bands: above 70 gets the first label, 51 to
                                                // 70 the second, 31 to 50 the third, and 30 or less
                                                // no label. So 50 gives the third label, 51 the
                                                // second and 90 the first.
                                                string riskMessage = "";
                                                if (riskScore > 70)
                                                {
                                                    riskMessage = (string)nm2FQcBPqXZvUU0ixIIa(149120);
                                                }
                                                else if (riskScore > 50)
                                                {
                                                    riskMessage = (string)nm2FQcBPqXZvUU0ixIIa(149172);
                                                }
                                                else if (riskScore > 30)
                                                {
                                                    riskMessage = (string)nm2FQcBPqXZvUU0ixIIa(149222);
                                                }
                                                // A risk line is added to the description to match
                                                // the label. The first three labels each have their
                                                // own text pair, and rows without a label get no
                                                // risk line.
                                                if (bk4gWaBQRohumn5bFMhI(riskMessage, nm2FQcBPqXZvUU0ixIIa(149120)))
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157618), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(141802), (string)PjTRkSBQZeWEfRBqTAkF(nm2FQcBPqXZvUU0ixIIa(488218), nm2FQcBPqXZvUU0ixIIa(488262)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                else if (bk4gWaBQRohumn5bFMhI(riskMessage, nm2FQcBPqXZvUU0ixIIa(149172)))
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157618), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(141802), (string)PjTRkSBQZeWEfRBqTAkF(nm2FQcBPqXZvUU0ixIIa(488496), nm2FQcBPqXZvUU0ixIIa(488544)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                else if (bk4gWaBQRohumn5bFMhI(riskMessage, nm2FQcBPqXZvUU0ixIIa(149222)))
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157618), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(141802), (string)PjTRkSBQZeWEfRBqTAkF(nm2FQcBPqXZvUU0ixIIa(488788), nm2FQcBPqXZvUU0ixIIa(488830)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                else if (bk4gWaBQRohumn5bFMhI(riskMessage, nm2FQcBPqXZvUU0ixIIa(149280)))
                                                {
                                                    description = (string)JEx3a4BQj1eVr8uKjnCv(new string[] { description, (string)nm2FQcBPqXZvUU0ixIIa(157618), ColorTable.HTMLFaceOnWhiteLight, (string)nm2FQcBPqXZvUU0ixIIa(141802), (string)PjTRkSBQZeWEfRBqTAkF(nm2FQcBPqXZvUU0ixIIa(488788), nm2FQcBPqXZvUU0ixIIa(488830)), (string)nm2FQcBPqXZvUU0ixIIa(141898) });
                                                }
                                                ll.Qq2hOpWpBw((string)nm2FQcBPqXZvUU0ixIIa(174388));
                                                addonItem.oListViewItem = new ListViewItem();
                                                // Add-on rows use the built name as the title, the
                                                // score label as the risk text, and the finished
                                                // description. The tag holds the whole ASEPObject
                                                // under Addons.
                                                kdDIKsBQBcl2Kcvu2Pbx(addonItem.oListViewItem, name);
                                                OwuOyfBQ5u7fTeYcWFWg(oXAt8cBQ8cKYIoXaOQAm(addonItem.oListViewItem), riskMessage);
                                                dDqjoKBQTxDXZM0PGlYr(addonItem.oListViewItem, description);
                                                shAa3SBQvZvDNytaAlrZ(addonItem.oListViewItem, new BrowserObject(BrowserObject.BrowserObjectTypes.Addons, asepObject));
                                                // Detection here depends on the label being
                                                // non-empty, which means a score above 30, not on a
                                                // ScanObject.Risks value.
                                                if (CTB2tHBP2NU9riDCNv1U(riskMessage) > 0)
                                                {
                                                    ee3ALDBQEgq5Rmm6TQJF(addonItem.oListViewItem, true);
                                                    countdetections++;
                                                }
                                                if (!w2hQhhBQm8hddCsG4jGZ(ll))
                                                {
                                                    cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(addonItem.xHWFhBqZcc));
                                                }
                                                // The name is recorded after the publisher step. The
                                                // duplicate checks in the kind branches therefore
                                                // compare the next raw name against these final
                                                // names.
                                                seenNames.Add(name);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The log call includes the exception. Only this asep is lost,
                                    // and the loop goes on.
                                    zQU4X0BQOFS3jWW2uhSo(nm2FQcBPqXZvUU0ixIIa(86), nm2FQcBPqXZvUU0ixIIa(173848), nm2FQcBPqXZvUU0ixIIa(138576), nm2FQcBPqXZvUU0ixIIa(304750), ex);
                                }
                            }
                        }
                        // The progress label is cleared only when the body finishes without an
                        // exception, and only while the guard allows posting.
                        if (!w2hQhhBQm8hddCsG4jGZ(ll))
                        {
                            cRNkdABQ7qGi3OtK04Nm(ll.lblProgress, new MethodInvoker(() => gT9GJ3BQMnrHjKqC0RF9(ll.lblProgress, "")));
                        }
                        // Normal completion: progress goes to 100 and ll.didload is set. A failure
                        // earlier in the body leaves didload unchanged.
                        ll.AqThao1lbf(100);
                        ll.didload = true;
                        ll.loading = false;
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the per-asep try end up here. They are logged with the
                        // exception, and control passes to the finally block.
                        zQU4X0BQOFS3jWW2uhSo(nm2FQcBPqXZvUU0ixIIa(86), nm2FQcBPqXZvUU0ixIIa(173848), nm2FQcBPqXZvUU0ixIIa(138576), nm2FQcBPqXZvUU0ixIIa(173032), ex);
                    }
                }
                finally
                {
                    // Every closing step is posted separately and guarded separately. The list
                    // update calls BLUFpPBQ0XpEmFEPwikU on the scroll bar and then
                    // UEXLcABQoDVKNZAsvBh3 on the list with true.
                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                    {
                        cRNkdABQ7qGi3OtK04Nm(ll.listViewItems, new MethodInvoker(() =>
                        {
                            BLUFpPBQ0XpEmFEPwikU(ll.ctlVScrollBar);
                            UEXLcABQoDVKNZAsvBh3(ll.listViewItems, true);
                        }));
                    }
                    // The progress bar and its label each get HByVEFBQtBVaOPkkJfP3 with false,
                    // whether the pass succeeded or failed.
                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                    {
                        cRNkdABQ7qGi3OtK04Nm(ll.progressBar, new MethodInvoker(() => HByVEFBQtBVaOPkkJfP3(ll.progressBar, false)));
                    }
                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                    {
                        cRNkdABQ7qGi3OtK04Nm(ll.lblProgress, new MethodInvoker(() => HByVEFBQtBVaOPkkJfP3(ll.lblProgress, false)));
                    }
                    if (!w2hQhhBQm8hddCsG4jGZ(ll))
                    {
                        // countdetections is read when the posted call runs, not when it is
                        // posted. cmdRemove gets true when the count is above 0 and false
                        // otherwise. This method never resets the counter, so any value it held
                        // before the pass also counts.
                        cRNkdABQ7qGi3OtK04Nm(ll.cmdRemove, new MethodInvoker(() =>
                        {
                            if (countdetections > 0)
                            {
                                sO9UMNBQclggMa6rQh9K(ll.cmdRemove, true);
                            }
                            else
                            {
                                sO9UMNBQclggMa6rQh9K(ll.cmdRemove, false);
                            }
                        }));
                    }
                    // This clears the loading flag on every path, including when the body failed
                    // before its own reset.
                    ll.loading = false;
                }
            }
        }
    }
}
