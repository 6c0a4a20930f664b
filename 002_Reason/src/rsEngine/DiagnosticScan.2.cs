/*
 * ScanWebBrowsers works through four browser sections in turn: the InternetExplorer, Firefox,
 * Chrome and MicrosoftEdge helpers under WebBrowserUtils. It turns their search providers, home
 * pages, start or new-tab pages, proxy settings and selected registry values into rows handed to
 * RlmAvKo2b, each with an optional ScanResult naming a path and its PathTypes kind. The same
 * report builder and results dictionary, passed by ref, travel with every row. Each section runs
 * only when its own guard returns true, sits in its own try/catch so one failure is logged without
 * stopping later sections, and ends by passing process IDs for a browser value to ao00cEsYy.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Reason.rsEngine
{
    internal partial class DiagnosticScan
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into a caller, so it stays its own
        /// frame in stack traces. The report and results are passed by ref and the same references
        /// go to every call below. verbose is forwarded to PJgGjShs3 and ao00cEsYy, and it also
        /// picks the middle part of the opening header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ScanWebBrowsers(bool verbose, ref System.Text.StringBuilder report, ref System.Collections.Generic.Dictionary<string, DiagnosticScan.ScanResult> results)
        {
            // The outer try only catches what escapes the four per-browser blocks, such as a
            // failure in the two opening header calls. Its catch differs from theirs only in the
            // fourth argument.
            try
            {
                // An empty line with a null ScanResult sets this output apart from whatever the
                // report already holds. The same blank, header, blank pattern opens each browser
                // section.
                RlmAvKo2b("", null, ref report, ref results);
                // XbbQyna81AEojO3yC6m joins three parts. The middle part is an extra fixed string
                // only when verbose is true and an empty string otherwise, so the non-verbose
                // header has nothing between its two fixed parts.
                RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127916), verbose ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(126542) : "", X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(126568)), null, ref report, ref results);

                // Each browser gets its own try. An exception while reading, say, Internet
                // Explorer settings is logged, and the Firefox, Chrome and Edge sections still
                // run.
                try
                {
                    // When this check returns false the whole Internet Explorer section is
                    // skipped, including its blank separator and its process scan. Nothing at all
                    // is written for it.
                    if (xQg61waqxPlQDKjI6TX())
                    {
                        RlmAvKo2b("", null, ref report, ref results);
                        // The middle of the section header is the value of TCbfxMazuBKjMts3OTv().
                        // The same value is later cast to string and used to find process IDs at
                        // the end of the section.
                        RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127980), TCbfxMazuBKjMts3OTv(), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128044)), null, ref report, ref results);
                        RlmAvKo2b("", null, ref report, ref results);
                        // PJgGjShs3 receives ten fixed strings for this browser, plus verbose and
                        // the shared report and results. The Firefox section passes it three
                        // strings and Chrome passes two. The Edge section does not call it.
                        PJgGjShs3(new List<string>() { X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(16928), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(16996), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(16968), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(17028), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(16944), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(17092), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(17062), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(19438), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(17954), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(19416) }, verbose, ref report, ref results);
                        Uubee6VbELXTDSXmXl0();

                        // Each scope becomes one eight-column row. The count check below keeps the
                        // loop from running on an empty list.
                        List<Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.SearchScope> ieSearchScopes = Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.getSearchScopes();
                        if (iWjayuV4iUXspw9H3Ce(ieSearchScopes) > 0)
                        {
                            foreach (Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.SearchScope scope in ieSearchScopes)
                            {
                                string scopeFlag = "";
                                string providerName, providerInfo;
                                // getRisk_Provider returns a risk and fills providerName and
                                // providerInfo through out parameters. A result equal to
                                // default(ScanObject.Risks) counts as no risk and leaves the flag
                                // column empty. Any other value sets the flag string.
                                ScanObject.Risks scopeRisk = SignatureManager.getRisk_Provider(scope.URL, out providerName, out providerInfo);
                                if (scopeRisk != default(ScanObject.Risks))
                                {
                                    // This flag string is the same one used for flagged Internet
                                    // Explorer home pages and for Firefox search plugins and home
                                    // page.
                                    scopeFlag = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127584);
                                }
                                // The columns are: fixed label, DisplayName, fixed label, ID,
                                // fixed label, URL, a default marker when IsDefault is true, then
                                // the flag. For a non-default scope whose URL carries no risk,
                                // columns 6 and 7 are both empty strings.
                                string[] columns = new string[8];
                                columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128072);
                                columns[1] = scope.DisplayName;
                                columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128104);
                                columns[3] = scope.ID;
                                columns[4] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114);
                                columns[5] = scope.URL;
                                columns[6] = scope.IsDefault ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128122) : "";
                                columns[7] = scopeFlag;
                                // A7QU94aCehcHagS3xx2 turns the eight columns into the row text.
                                // The ScanResult records scope.ID with PathTypes.FilePath, so the
                                // result entry carries the scope's ID rather than its URL.
                                RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(scope.ID, DiagnosticScan.ScanResult.PathTypes.FilePath), ref report, ref results);
                            }
                        }

                        // Each dictionary entry becomes one five-column row. The key is shown in
                        // column 1, and the value is the URL that is risk-checked and stored in
                        // the ScanResult as PathTypes.IEHomePage. An empty dictionary yields no
                        // rows.
                        Dictionary<string, string> ieHomePages = Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.getHomePageURLs_withPaths();
                        foreach (KeyValuePair<string, string> homePage in ieHomePages)
                        {
                            string homePageFlag = "";
                            string providerName, providerInfo;
                            ScanObject.Risks homePageRisk = SignatureManager.getRisk_Provider(homePage.Value, out providerName, out providerInfo);
                            // The same rule applies as for search scopes: only a non-default risk
                            // sets the flag.
                            if (homePageRisk != default(ScanObject.Risks))
                            {
                                homePageFlag = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127584);
                            }
                            // The columns are: fixed label, key, a fixed string, URL, flag.
                            string[] columns = new string[5];
                            columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128146);
                            columns[1] = homePage.Key;
                            columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(12762);
                            columns[3] = homePage.Value;
                            columns[4] = homePageFlag;
                            RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(homePage.Value, DiagnosticScan.ScanResult.PathTypes.IEHomePage), ref report, ref results);
                        }

                        // Twenty-six fixed checks follow: thirteen value names under
                        // Registry.CurrentUser, then the same thirteen in the same order under
                        // Registry.LocalMachine, all beneath the key given by one shared string.
                        // jX1speVoMsqetsmy3CV reads the value and GVIlmiaWvwfQFg70QVN compares it
                        // with one fixed string. Only on a match is a fixed line written with a
                        // RegistryValue ScanResult whose third argument is 0. Values that do not
                        // match produce no output.
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128286)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            // Each match writes its own fixed text and its own fixed registry
                            // path. Adding another value name therefore means adding both a check
                            // and a report line with its own path.
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128306), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128526), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128676)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128706), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128936), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129096)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129110), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129324), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129468)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129486), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129704), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129852)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129872), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130092), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130242)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130264), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130486), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130638)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130676), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130914), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131082)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131108), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131334), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131490)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131522), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131754), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131916)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131940), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132164), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132318)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132342), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132566), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132720)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132746), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132972), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.CurrentUser, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133128)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133154), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133380), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        // From here the CurrentUser checks repeat against Registry.LocalMachine
                        // with the same value names. Each has its own report text and ScanResult
                        // path, so a value set in both hives yields two lines.
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128286)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133536), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133756), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128676)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133906), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(134136), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129096)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(134296), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(134510), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129468)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(134654), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(134872), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(129852)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(135020), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(135240), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130242)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(135390), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(135612), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(130638)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(135764), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(136002), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131082)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(136170), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(136396), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131490)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(136552), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133756), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(131916)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(136784), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137008), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132318)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137170), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137394), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(132720)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137548), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137774), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        if (GVIlmiaWvwfQFg70QVN(jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128164), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(133128)), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                        {
                            RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(137930), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138156), DiagnosticScan.ScanResult.PathTypes.RegistryValue, 0), ref report, ref results);
                        }
                        // getPIDsFromFilePath receives the same browser value as the section
                        // header, and ao00cEsYy handles whatever IDs come back. This runs last, so
                        // its output follows the settings rows.
                        ao00cEsYy(Reason.rsEngine.Utilities.ProcessesUtils.getPIDsFromFilePath((string)TCbfxMazuBKjMts3OTv()), verbose, ref report, ref results);
                    }
                }
                catch (System.Exception ex)
                {
                    // All five catch blocks in this method pass the same first three arguments.
                    // The fourth differs per block: 6516 here, 6568, 6586 and 6602 for the next
                    // three, and 1138 for the outer one. The exception is not rethrown, so control
                    // moves on to the next section.
                    nHPtQyaXFlfmplo5Yu5(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(574), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127620), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138312), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(6516), ex);
                }

                try
                {
                    // This guards the Firefox section. When it returns false, nothing is written
                    // for Firefox, including the header and process scan.
                    if (Cu4U0jVUwhg66KUDTEc())
                    {
                        RlmAvKo2b("", null, ref report, ref results);
                        // The header's middle part comes from QuH27FVID1ScUWqg2iG(). The closing
                        // part is the same fixed string used by every browser header.
                        RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138340), QuH27FVID1ScUWqg2iG(), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128044)), null, ref report, ref results);
                        RlmAvKo2b("", null, ref report, ref results);
                        // Three fixed strings for this browser go to PJgGjShs3, along with verbose
                        // and the shared report and results.
                        PJgGjShs3(new List<string>() { X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18558), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18596), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18526) }, verbose, ref report, ref results);

                        // The list comes from getSearchPlugins, and an empty list is caught by the
                        // count check before the loop.
                        List<Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.SearchPlugin> searchPlugins = Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.getSearchPlugins();
                        if (JjPEkHVOoAdPFr1beDE(searchPlugins) > 0)
                        {
                            foreach (Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.SearchPlugin plugin in searchPlugins)
                            {
                                // A plugin is skipped entirely when taBflsaBDlmIs0SPqZF gives zero
                                // or less for both Template and SearchForm. It gets no risk lookup
                                // and no row.
                                if (taBflsaBDlmIs0SPqZF(plugin.Template) <= 0 && taBflsaBDlmIs0SPqZF(plugin.SearchForm) <= 0)
                                    continue;

                                string pluginFlag = "";
                                string providerName = "";
                                string providerInfo = "";
                                // Template is checked first. SearchForm is tried only when
                                // Template yields the default risk, and that call overwrites
                                // providerName and providerInfo. For example, if Template is clean
                                // and SearchForm is flagged, pluginRisk holds the SearchForm
                                // result and the row is flagged.
                                ScanObject.Risks pluginRisk = SignatureManager.getRisk_Provider(plugin.Template, out providerName, out providerInfo);
                                if (pluginRisk == default(ScanObject.Risks))
                                {
                                    pluginRisk = SignatureManager.getRisk_Provider(plugin.SearchForm, out providerName, out providerInfo);
                                }
                                if (pluginRisk != default(ScanObject.Risks))
                                {
                                    pluginFlag = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127584);
                                }
                                // The layout matches the eight Internet Explorer scope columns,
                                // with ShortName, FilePath and a URL in place of DisplayName, ID
                                // and URL.
                                string[] columns = new string[8];
                                columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138400);
                                columns[1] = plugin.ShortName;
                                columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128104);
                                columns[3] = plugin.FilePath;
                                columns[4] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114);
                                // Column 5 prefers Template and falls back to SearchForm. For
                                // example, Template "" with SearchForm set gives the SearchForm
                                // value, the same field that supplied the risk.
                                columns[5] = taBflsaBDlmIs0SPqZF(plugin.Template) > 0 ? plugin.Template : plugin.SearchForm;
                                columns[6] = plugin.IsDefault ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128122) : "";
                                columns[7] = pluginFlag;
                                // The ScanResult carries the plugin's FilePath as
                                // PathTypes.FilePath, so this row points at the plugin file rather
                                // than its URL.
                                RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(plugin.FilePath, DiagnosticScan.ScanResult.PathTypes.FilePath), ref report, ref results);
                            }
                        }

                        // The emptiness test goes through OqJMt0VaAHP9hxK31Hd. The risk check, the
                        // row and the ScanResult all use the untransformed firefoxHomePage.
                        string firefoxHomePage = (string)DDo1AVVfIh4bPqrFOpb();
                        if (taBflsaBDlmIs0SPqZF(OqJMt0VaAHP9hxK31Hd(firefoxHomePage)) > 0)
                        {
                            string homePageFlag = "";
                            string providerName = "";
                            string providerInfo = "";
                            ScanObject.Risks homePageRisk = SignatureManager.getRisk_Provider(firefoxHomePage, out providerName, out providerInfo);
                            if (homePageRisk != default(ScanObject.Risks))
                            {
                                homePageFlag = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127584);
                            }
                            // This is a three-part row: fixed label, home page, flag. It is stored
                            // as PathTypes.FFHomePage.
                            RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138434), firefoxHomePage, homePageFlag), new DiagnosticScan.ScanResult(firefoxHomePage, DiagnosticScan.ScanResult.PathTypes.FFHomePage), ref report, ref results);
                        }

                        // The prefs path is built by RSpxaeVkZVskxw7ovUx from
                        // YRTOsIVVd68XqByoMNq() and a fixed string. The whole proxy block is
                        // skipped when Rgdl7qVjeUjjBOHOaki returns false for that path.
                        string prefsPath = (string)RSpxaeVkZVskxw7ovUx(YRTOsIVVd68XqByoMNq(), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138458));
                        if (Rgdl7qVjeUjjBOHOaki(prefsPath))
                        {
                            // The file text is read once. Every setting below is pulled out of
                            // that same text by hOcs4vVxh0NEMFjd2XN with a fixed setting name.
                            string prefsText = (string)Fs3ws9VYs6bJqvrg723(prefsPath);
                            string proxyType = (string)hOcs4vVxh0NEMFjd2XN(prefsText, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138478));
                            // Nothing is reported when the proxy type is empty or fails the
                            // DPTLQtVN1MFKd3ItJns test against a fixed string. Otherwise one of
                            // four fixed values selects a branch, and any other value writes
                            // nothing.
                            if (taBflsaBDlmIs0SPqZF(proxyType) > 0 && DPTLQtVN1MFKd3ItJns(proxyType, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7708)))
                            {
                                // Only this branch reads host and port pairs and looks up an owner
                                // file for each port. The other three branches each write a single
                                // fixed line with no ScanResult.
                                if (GVIlmiaWvwfQFg70QVN(proxyType, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(7006)))
                                {
                                    string firstProxyHost = (string)hOcs4vVxh0NEMFjd2XN(prefsText, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138518));
                                    int firstProxyPort = 0;
                                    // int.TryParse leaves the port at 0 when the text is missing
                                    // or not a number. The printed port is then "0" and the owner
                                    // lookup below is skipped.
                                    int.TryParse((string)hOcs4vVxh0NEMFjd2XN(prefsText, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138558)), out firstProxyPort);
                                    string secondProxyHost = (string)hOcs4vVxh0NEMFjd2XN(prefsText, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138608));
                                    int secondProxyPort = 0;
                                    int.TryParse((string)hOcs4vVxh0NEMFjd2XN(prefsText, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138646)), out secondProxyPort);
                                    // A fixed line comes first, recorded with an empty path as
                                    // PathTypes.ProxyFirefox. Then one row per pair, built by
                                    // WtwKFTVyXs1vlP1j72x from a label, the host, a fixed string
                                    // and the port.
                                    RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138694), new DiagnosticScan.ScanResult("", DiagnosticScan.ScanResult.PathTypes.ProxyFirefox), ref report, ref results);
                                    RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138764), firstProxyHost, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(107972), firstProxyPort.ToString()), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138796), DiagnosticScan.ScanResult.PathTypes.ProxyFirefox), ref report, ref results);
                                    // A port of 0 or less skips the owner lookup.
                                    // Xwj5ApVMdpJfcpgf9Px returns a string used as a file path,
                                    // and an empty result also skips the owner row.
                                    if (firstProxyPort > 0)
                                    {
                                        string firstOwnerPath = (string)Xwj5ApVMdpJfcpgf9Px(firstProxyPort);
                                        if (taBflsaBDlmIs0SPqZF(firstOwnerPath) > 0)
                                        {
                                            string firstDetection = "";
                                            // The FileObject is given a ScanObject built from
                                            // yZs3JbahVZLPWtC0pyN(firstOwner) before the checks
                                            // below, because DetectionName is read from that
                                            // ScanObject.
                                            FileObject firstOwner = new FileObject(firstOwnerPath);
                                            firstOwner.ScanObject = new ScanObject((string)yZs3JbahVZLPWtC0pyN(firstOwner));
                                            // When HavGaha9OmdkKuM06ia(owner, true) is true, the
                                            // detection text is DetectionName wrapped in two fixed
                                            // strings if non-empty, else a fixed string. When it
                                            // is false but AYDCLyVTtbFItq8BMcS(path, false) is
                                            // true, the text is that same fixed string. Otherwise
                                            // the text stays empty.
                                            if (HavGaha9OmdkKuM06ia(firstOwner, true))
                                            {
                                                firstDetection = (string)(taBflsaBDlmIs0SPqZF(firstOwner.ScanObject.DetectionName) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127818), firstOwner.ScanObject.DetectionName, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127830)) : X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127782));
                                            }
                                            else if (AYDCLyVTtbFItq8BMcS(firstOwnerPath, false))
                                            {
                                                firstDetection = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127782);
                                            }
                                            // The row shows, in order: a fixed label; the
                                            // aBbDH9aewOS6L4OLhW4 value wrapped in fixed strings,
                                            // or nothing when empty; HbfrXRaJsNbcgAun2TN of the
                                            // file path; and the detection text. The ScanResult
                                            // points at the owner file.
                                            RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138808), taBflsaBDlmIs0SPqZF(aBbDH9aewOS6L4OLhW4(firstOwner)) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127862), aBbDH9aewOS6L4OLhW4(firstOwner), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(12762)) : "", HbfrXRaJsNbcgAun2TN(firstOwner.FilePath), firstDetection), new DiagnosticScan.ScanResult(firstOwner.FilePath, DiagnosticScan.ScanResult.PathTypes.FilePath), ref report, ref results);
                                        }
                                    }
                                    // The second pair's row is written even when its port is 0 or
                                    // equals the first port. Only the owner lookup below depends
                                    // on the port.
                                    RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138826), secondProxyHost, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(107972), secondProxyPort.ToString()), new DiagnosticScan.ScanResult(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138856), DiagnosticScan.ScanResult.PathTypes.ProxyFirefox), ref report, ref results);
                                    // The second port is looked up only when it is positive and
                                    // differs from the first. For example, with 8080 for both, the
                                    // owner is reported once, under the first pair.
                                    if (secondProxyPort > 0 && secondProxyPort != firstProxyPort)
                                    {
                                        string secondOwnerPath = (string)Xwj5ApVMdpJfcpgf9Px(secondProxyPort);
                                        if (taBflsaBDlmIs0SPqZF(secondOwnerPath) > 0)
                                        {
                                            string secondDetection = "";
                                            // The owner object is built the same way as for the
                                            // first port, with its ScanObject attached before any
                                            // check reads DetectionName.
                                            FileObject secondOwner = new FileObject(secondOwnerPath);
                                            secondOwner.ScanObject = new ScanObject((string)yZs3JbahVZLPWtC0pyN(secondOwner));
                                            // The detection text follows the same three-way choice
                                            // as for the first owner.
                                            if (HavGaha9OmdkKuM06ia(secondOwner, true))
                                            {
                                                secondDetection = (string)(taBflsaBDlmIs0SPqZF(secondOwner.ScanObject.DetectionName) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127818), secondOwner.ScanObject.DetectionName, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127830)) : X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127782));
                                            }
                                            else if (AYDCLyVTtbFItq8BMcS(secondOwnerPath, false))
                                            {
                                                secondDetection = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127782);
                                            }
                                            RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138826), taBflsaBDlmIs0SPqZF(aBbDH9aewOS6L4OLhW4(secondOwner)) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127862), aBbDH9aewOS6L4OLhW4(secondOwner), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(12762)) : "", HbfrXRaJsNbcgAun2TN(secondOwner.FilePath), secondDetection), new DiagnosticScan.ScanResult(secondOwner.FilePath, DiagnosticScan.ScanResult.PathTypes.FilePath), ref report, ref results);
                                        }
                                    }
                                }
                                else if (GVIlmiaWvwfQFg70QVN(proxyType, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138866)))
                                {
                                    // This branch writes only one fixed line, with no ScanResult.
                                    RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138872), null, ref report, ref results);
                                }
                                else if (GVIlmiaWvwfQFg70QVN(proxyType, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138950)))
                                {
                                    // This branch also writes one fixed line with no ScanResult.
                                    RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138956), null, ref report, ref results);
                                }
                                else if (GVIlmiaWvwfQFg70QVN(proxyType, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139026)))
                                {
                                    // This is the last recognised proxy type. Any value not
                                    // matched by the four comparisons produces no line.
                                    RlmAvKo2b(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139032), null, ref report, ref results);
                                }
                            }
                        }
                        // Firefox process IDs come from YRTOsIVVd68XqByoMNq(), the same value the
                        // prefs path was built from.
                        ao00cEsYy(Reason.rsEngine.Utilities.ProcessesUtils.getPIDsFromFilePath((string)YRTOsIVVd68XqByoMNq()), verbose, ref report, ref results);
                    }
                }
                catch (System.Exception ex)
                {
                    nHPtQyaXFlfmplo5Yu5(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(574), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127620), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138312), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(6568), ex);
                }

                try
                {
                    // This guards the Chrome section. When it returns false, nothing is written
                    // for Chrome.
                    if (fS9ZbqVHNsFKHUbrEv1())
                    {
                        RlmAvKo2b("", null, ref report, ref results);
                        // The header's middle part is SOY7AtVcD4WPi0RPVIa(). That value is used
                        // again for the process scan at the end of the section.
                        RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139100), SOY7AtVcD4WPi0RPVIa(), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128044)), null, ref report, ref results);
                        RlmAvKo2b("", null, ref report, ref results);
                        // Two fixed strings go to PJgGjShs3. The first, 18436, is also the
                        // resource string passed to the ASEP lookup further down.
                        PJgGjShs3(new List<string>() { X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18436), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18484) }, verbose, ref report, ref results);

                        // No count check precedes this loop, unlike the Internet Explorer and
                        // Firefox lists. An empty list simply yields no rows.
                        List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.SearchProvider> searchProviders = Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.getSearchProviders();
                        foreach (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.SearchProvider provider in searchProviders)
                        {
                            // Providers are skipped when their SearchURL, after
                            // OqJMt0VaAHP9hxK31Hd, gives zero or less.
                            if (taBflsaBDlmIs0SPqZF(OqJMt0VaAHP9hxK31Hd(provider.SearchURL)) <= 0)
                                continue;

                            string providerFlag = "";
                            string providerName, providerInfo;
                            SignatureManager.getRisk_Provider(provider.SearchURL, out providerName, out providerInfo);
                            // The columns are: label, Name, label, SearchURL, a policy marker when
                            // IsPolicy, an extension marker when IsExtension, Source wrapped in
                            // fixed strings when non-empty, and providerFlag.
                            string[] columns = new string[8];
                            columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139156);
                            columns[1] = provider.Name;
                            columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114);
                            columns[3] = provider.SearchURL;
                            columns[4] = provider.IsPolicy ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139194) : "";
                            columns[5] = provider.IsExtension ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139216) : "";
                            columns[6] = (string)(taBflsaBDlmIs0SPqZF(provider.Source) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139244), provider.Source, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(104222)) : "");
                            columns[7] = providerFlag;
                            // The ScanResult stores provider.Name, not the URL, under
                            // PathTypes.ChromeSearch.
                            RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(provider.Name, DiagnosticScan.ScanResult.PathTypes.ChromeSearch), ref report, ref results);
                        }

                        // Home pages reuse the three-part label, URL and flag row from the Firefox
                        // home page.
                        List<string> chromeHomePages = Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.getHomePageURLs();
                        if (zfZv5GV2D5dvAcuYKqP(chromeHomePages) > 0)
                        {
                            foreach (string homePage in chromeHomePages)
                            {
                                // Entries that are blank after OqJMt0VaAHP9hxK31Hd are skipped.
                                // Each entry kept is stored as PathTypes.ChromeHomepage.
                                if (taBflsaBDlmIs0SPqZF(OqJMt0VaAHP9hxK31Hd(homePage)) <= 0)
                                    continue;

                                string homePageFlag = "";
                                string providerName, providerInfo;
                                SignatureManager.getRisk_Provider(homePage, out providerName, out providerInfo);
                                RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138434), homePage, homePageFlag), new DiagnosticScan.ScanResult(homePage, DiagnosticScan.ScanResult.PathTypes.ChromeHomepage), ref report, ref results);
                            }
                        }

                        // New tabs are filtered on the raw URL. The OqJMt0VaAHP9hxK31Hd step used
                        // for Chrome search providers and home pages is not applied here.
                        List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.NewTab> newTabs = Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.getNewTabs();
                        foreach (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.NewTab newTab in newTabs)
                        {
                            if (taBflsaBDlmIs0SPqZF(newTab.URL) <= 0)
                                continue;

                            string newTabFlag = "";
                            string providerName, providerInfo;
                            SignatureManager.getRisk_Provider(newTab.URL, out providerName, out providerInfo);
                            // The five columns are: label, URL, extension marker, Source wrapped
                            // in fixed strings when non-empty, and flag. The row is stored with
                            // the URL as PathTypes.ChromeNewTab.
                            string[] columns = new string[5];
                            columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139252);
                            columns[1] = newTab.URL;
                            columns[2] = newTab.IsExtension ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139216) : "";
                            columns[3] = (string)(taBflsaBDlmIs0SPqZF(newTab.Source) > 0 ? XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139244), newTab.Source, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(104222)) : "");
                            columns[4] = newTabFlag;
                            RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(newTab.URL, DiagnosticScan.ScanResult.PathTypes.ChromeNewTab), ref report, ref results);
                        }

                        // asepObjects starts empty and is filled through the ref parameter with
                        // objects matching an empty first argument and the resource string 18436.
                        // Because the list is passed by ref, the null check covers the callee
                        // leaving it null.
                        List<ASEPObject> asepObjects = new List<ASEPObject>();
                        ASEPs.getASEPMatchingResourceObjects("", X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(18436), ref asepObjects);
                        if (asepObjects != null && xGcwGhVA9ILk2HOl2D4(asepObjects) > 0)
                        {
                            List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest> searchManifests = new List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest>();
                            List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest> newTabManifests = new List<Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest>();
                            // Manifests are read from each ASEP's FilePath.
                            foreach (ASEPObject asep in asepObjects)
                            {
                                // A path for which Rgdl7qVjeUjjBOHOaki returns false is skipped
                                // before any read.
                                string manifestPath = asep.FilePath;
                                if (!Rgdl7qVjeUjjBOHOaki(manifestPath))
                                    continue;
                                // Rk93u5VSXLlmh79J28m's result is cast to Maifest. A null result,
                                // or a manifest whose IsLoaded is false, is skipped.
                                Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest manifest = (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest)Rk93u5VSXLlmh79J28m(manifestPath);
                                if (manifest == null)
                                    continue;
                                if (!manifest.IsLoaded)
                                    continue;
                                // The threshold is greater than 1, not 0, so a one-character
                                // searchURL or newTabOverride does not count. A manifest with both
                                // set goes into both lists and appears in both sections.
                                if (taBflsaBDlmIs0SPqZF(manifest.searchURL) > 1)
                                {
                                    searchManifests.Add(manifest);
                                }
                                if (taBflsaBDlmIs0SPqZF(manifest.newTabOverride) > 1)
                                {
                                    newTabManifests.Add(manifest);
                                }
                            }

                            // Search-override rows have five columns: label, manifest Name, label,
                            // searchURL, flag. They are stored with searchURL as
                            // PathTypes.ChromeExtension.
                            if (HlD1mdVsKDjP0bUOo4x(searchManifests) > 0)
                            {
                                foreach (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest searchManifest in searchManifests)
                                {
                                    string extensionFlag = "";
                                    string providerName, providerInfo;
                                    SignatureManager.getRisk_Provider(searchManifest.searchURL, out providerName, out providerInfo);
                                    string[] columns = new string[5];
                                    columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139272);
                                    columns[1] = searchManifest.Name;
                                    columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114);
                                    columns[3] = searchManifest.searchURL;
                                    columns[4] = extensionFlag;
                                    RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(searchManifest.searchURL, DiagnosticScan.ScanResult.PathTypes.ChromeExtension), ref report, ref results);
                                }
                            }

                            if (HlD1mdVsKDjP0bUOo4x(newTabManifests) > 0)
                            {
                                foreach (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest newTabManifest in newTabManifests)
                                {
                                    // One row per new-tab override is built by WtwKFTVyXs1vlP1j72x
                                    // from a label, Name, a fixed string and newTabOverride.
                                    RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139312), newTabManifest.Name, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114), newTabManifest.newTabOverride), new DiagnosticScan.ScanResult(newTabManifest.searchURL, DiagnosticScan.ScanResult.PathTypes.ChromeExtension), ref report, ref results);
                                }
                            }
                        }

                        // rKJ98EV1GBAtrYafBbV returns the value names under a fixed LocalMachine
                        // key, and the cast expects a string array.
                        foreach (string valueName in (string[])rKJ98EV1GBAtrYafBbV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139352)))
                        {
                            // Null names are skipped before any read.
                            if (valueName != null)
                            {
                                string value = (string)jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139352), valueName);
                                // Only values that read back with a length above zero produce a
                                // row.
                                if (taBflsaBDlmIs0SPqZF(value) > 0)
                                {
                                    // The row shows the value first and the value name last. The
                                    // ScanResult path joins a fixed string to valueName through
                                    // my2FynVit99qnFb4sU7, with "" as the third argument where the
                                    // fixed checks above pass 0.
                                    RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139470), value, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114), valueName), new DiagnosticScan.ScanResult((string)my2FynVit99qnFb4sU7(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139530), valueName), DiagnosticScan.ScanResult.PathTypes.RegistryValue, ""), ref report, ref results);
                                }
                            }
                        }

                        // A second list of value names comes from another LocalMachine key. Each
                        // name then runs through the same read-and-report code as the loop above.
                        foreach (string valueName in (string[])rKJ98EV1GBAtrYafBbV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139642)))
                        {
                            if (valueName != null)
                            {
                                string value = (string)jX1speVoMsqetsmy3CV(Microsoft.Win32.Registry.LocalMachine, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139352), valueName);
                                if (taBflsaBDlmIs0SPqZF(value) > 0)
                                {
                                    RlmAvKo2b(WtwKFTVyXs1vlP1j72x(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139470), value, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114), valueName), new DiagnosticScan.ScanResult((string)my2FynVit99qnFb4sU7(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139530), valueName), DiagnosticScan.ScanResult.PathTypes.RegistryValue, ""), ref report, ref results);
                                }
                            }
                        }
                        // Chrome process IDs come from SOY7AtVcD4WPi0RPVIa(), the value shown in
                        // this section's header.
                        ao00cEsYy(Reason.rsEngine.Utilities.ProcessesUtils.getPIDsFromFilePath((string)SOY7AtVcD4WPi0RPVIa()), verbose, ref report, ref results);
                    }
                }
                catch (System.Exception ex)
                {
                    nHPtQyaXFlfmplo5Yu5(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(574), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127620), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138312), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(6586), ex);
                }

                try
                {
                    // This guards the Edge section. This section has no PJgGjShs3 call and no
                    // proxy or registry checks.
                    if (kdsxBNVZv7lLbXmWX79())
                    {
                        RlmAvKo2b("", null, ref report, ref results);
                        // The header's middle part is uA9g5nV6lbdg041mytB(), which is reused for
                        // the process scan below.
                        RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139784), uA9g5nV6lbdg041mytB(), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128044)), null, ref report, ref results);
                        RlmAvKo2b("", null, ref report, ref results);

                        List<Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.SearchScope> edgeScopes = Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.getSearchScopes();
                        foreach (Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.SearchScope edgeScope in edgeScopes)
                        {
                            // Null scopes are skipped before any field is read. Scopes whose URL
                            // is blank after OqJMt0VaAHP9hxK31Hd are skipped as well.
                            if (edgeScope == null)
                                continue;
                            if (taBflsaBDlmIs0SPqZF(OqJMt0VaAHP9hxK31Hd(edgeScope.URL)) <= 0)
                                continue;

                            string edgeScopeFlag = "";
                            string providerName, providerInfo;
                            SignatureManager.getRisk_Provider(edgeScope.URL, out providerName, out providerInfo);
                            // The six columns are: label, Name or ID, label, URL, default marker,
                            // flag.
                            string[] columns = new string[6];
                            columns[0] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128072);
                            // ID stands in when Name is empty. The same choice is used for the
                            // ScanResult path under PathTypes.EdgeSearch, so Name "" and ID "x"
                            // gives "x" in both places.
                            columns[1] = taBflsaBDlmIs0SPqZF(edgeScope.Name) > 0 ? edgeScope.Name : edgeScope.ID;
                            columns[2] = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128114);
                            columns[3] = edgeScope.URL;
                            columns[4] = edgeScope.IsDefault ? X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(128122) : "";
                            columns[5] = edgeScopeFlag;
                            RlmAvKo2b(A7QU94aCehcHagS3xx2(columns), new DiagnosticScan.ScanResult(taBflsaBDlmIs0SPqZF(edgeScope.Name) > 0 ? edgeScope.Name : edgeScope.ID, DiagnosticScan.ScanResult.PathTypes.EdgeSearch), ref report, ref results);
                        }

                        // Home pages are filtered as for Chrome but stored with
                        // PathTypes.EdgeSearch, the same kind as the search scopes.
                        List<string> edgeHomePages = Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.getHomePageURLs();
                        if (zfZv5GV2D5dvAcuYKqP(edgeHomePages) > 0)
                        {
                            foreach (string edgeHomePage in edgeHomePages)
                            {
                                if (taBflsaBDlmIs0SPqZF(OqJMt0VaAHP9hxK31Hd(edgeHomePage)) <= 0)
                                    continue;

                                string homePageFlag = "";
                                string providerName, providerInfo;
                                SignatureManager.getRisk_Provider(edgeHomePage, out providerName, out providerInfo);
                                RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138434), edgeHomePage, homePageFlag), new DiagnosticScan.ScanResult(edgeHomePage, DiagnosticScan.ScanResult.PathTypes.EdgeSearch), ref report, ref results);
                            }
                        }

                        // The start page is tested on its raw length, with no OqJMt0VaAHP9hxK31Hd
                        // step.
                        string edgeStartPage = (string)hE4r1TVuwXQBD3IV8LX();
                        if (taBflsaBDlmIs0SPqZF(edgeStartPage) > 0)
                        {
                            string startPageFlag = "";
                            string providerName = "";
                            string providerInfo = "";
                            SignatureManager.getRisk_Provider(edgeStartPage, out providerName, out providerInfo);
                            // The start page gets a different leading label from the home pages
                            // and is stored as PathTypes.EdgeHomepage.
                            RlmAvKo2b(XbbQyna81AEojO3yC6m(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(139842), edgeStartPage, startPageFlag), new DiagnosticScan.ScanResult(edgeStartPage, DiagnosticScan.ScanResult.PathTypes.EdgeHomepage), ref report, ref results);
                        }
                        // Edge process IDs come from uA9g5nV6lbdg041mytB(), the value in this
                        // section's header.
                        ao00cEsYy(Reason.rsEngine.Utilities.ProcessesUtils.getPIDsFromFilePath((string)uA9g5nV6lbdg041mytB()), verbose, ref report, ref results);
                    }
                }
                catch (System.Exception ex)
                {
                    nHPtQyaXFlfmplo5Yu5(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(574), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127620), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138312), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(6602), ex);
                }
            }
            catch (System.Exception ex)
            {
                // This outer catch passes 1138 as the fourth argument. It is reached only for
                // exceptions outside the four inner blocks, after which the method returns,
                // keeping any rows already passed to RlmAvKo2b.
                nHPtQyaXFlfmplo5Yu5(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(574), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(127620), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(138312), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(1138), ex);
            }
        }
    }
}
