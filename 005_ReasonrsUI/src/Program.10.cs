/*
 * Resolves a two-letter country code and decides once whether a toll-free number is shown.
 * CountryIP checks the `_Country` field first, then the stored "Country" setting, and only then
 * asks APIManager for a geo lookup, saving the answer back to both. TFNShow calls CountryIP once
 * and caches its decision in `_TFNShow`; TFN hands an empty `_TFN` to SetRegistrationInfo. Every
 * member logs exceptions and returns what it has.
 */
using System;
using System.Runtime.CompilerServices;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUtils;

namespace Reason.rsUI
{
    internal static partial class Program
    {
        #region Internal Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CountryIP(bool refresh)
        {
            string result = "";

            try
            {
                // Passing true skips both caches and always queries the geo service again.
                if (!refresh)
                {
                    if (_Country.Length == 2)
                    {
                        return _Country.ToUpperInvariant();
                    }

                    string response = Settings.getSettingString("Country");
                    // Stored values longer than one character are trimmed and upper-cased, so "
                    // us" becomes "US" and is cached.
                    if (response.Length > 1)
                    {
                        result = response.Trim().ToUpperInvariant();
                        if (result.Length == 2)
                        {
                            _Country = result;
                            return result;
                        }
                    }
                    else if (response.Length == 1)
                    {
                        // A single stored character is the "-" marker written after an empty
                        // lookup, so no new query is made until refresh is true.
                        return "";
                    }
                }

                result = APIManager.getGEOCountry();
                // An empty answer is saved as "-" so later calls don't repeat the lookup, while
                // the caller still gets "".
                Settings.setSetting("Country", result.Length == 0 ? "-" : result.Trim());
                if (result.Length == 2)
                {
                    _Country = result.ToUpperInvariant();
                }
            }
            catch (Exception Ex)
            {
                // On failure the result is whatever was assigned before the exception, possibly
                // "".
                LogManager.logError(Manager.Product, "Program", "CountryIP", "", Ex);
            }

            return result;
        }

        internal static bool TFNShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string country = null;

                try
                {
                    // -1 means not yet computed; setting 0 first keeps a failed lookup hidden and
                    // stops later retries.
                    if (_TFNShow == -1)
                    {
                        _TFNShow = 0;
                        _TFN = "";

                        // Only a device with TFN enabled gets a country lookup. Otherwise the result
                        // stays hidden with an empty number.
                        if (ConfigurationManager.EnableTFN)
                        {
                            country = CountryIP(false).ToUpperInvariant();
                            // Countries not listed leave `_TFNShow` at 0 and `_TFN` empty.
                            switch (country)
                            {
                                case "US":
                                case "IL":
                                    _TFN = "1-800-555-0100";
                                    _TFNShow = 1;
                                    break;
                                case "UK":
                                case "FR":
                                    _TFN = "0800-555-0101";
                                    _TFNShow = 1;
                                    break;
                                case "HK":
                                    _TFN = "800-555-0102";
                                    _TFNShow = 1;
                                    break;
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogManager.logError(Manager.Product, "Program", "TFNShow", "", Ex);
                }

                return _TFNShow == 1;
            }
        }

        internal static string TFN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    // A null `_TFN` fails this test, skips SetRegistrationInfo and is turned into
                    // "" below.
                    if (_TFN == string.Empty)
                    {
                        _TFN = "";

                        SetRegistrationInfo();
                    }
                }
                catch (Exception Ex)
                {
                    LogManager.logError(Manager.Product, "Program", "TFN", "", Ex);
                }

                // Callers get "" rather than null.
                if (string.IsNullOrEmpty(_TFN))
                {
                    return "";
                }

                return _TFN;
            }
        }
        #endregion
    }
}
