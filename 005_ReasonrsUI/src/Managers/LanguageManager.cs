using System;
using System.Globalization;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    internal enum LanguageItemType { Scan }

    internal enum LanguageItemName
    {
        PleaseWaitTerminating, lblStartAScanFindingAllAccessibleFilesOnDrives, lblStartAScanLongRunningScanTypeCustom,
        lblStartAScanLongRunningScanTypeFiles, lblStartAScanLongRunningScanTypeFull, lblStartAScanShortScanTypeCustom,
        lblStartAScanShortScanTypeQuick, lblStartAScanStarted0Scanned1Of2Categories0ScannedFiles1Categories2,
        msgScanCancelConfirmBeforeCancelMsg1_FullScan, msgScanCancelConfirmBeforeCancelMsg2_CancelScan,
        msgScanCancelConfirmBeforeCancelMsg3_ResumeScan, msgScanCancelConfirmBeforeCancelTitle
    }

    /// <summary>
    /// The program's texts. No translation tables ship with the program, so every lookup answers the default text
    /// its caller passes (the key itself when a caller passes none). The language is the setting "Language"; on a
    /// first start it is the system's language, which counts as the install language chosen.
    /// </summary>
    internal static class LanguageManager
    {
        private const string SettingLanguage = "Language";

        internal static string CurrentLanguage
        {
            get
            {
                string language = Settings.getSettingString(SettingLanguage);
                if (language.Length == 0)
                {
                    language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                    if (language.Length != 2) language = "en";
                    Settings.setSetting(SettingLanguage, language);
                }
                return language;
            }
            set { Settings.setSetting(SettingLanguage, value ?? ""); }
        }

        internal static void setCurrentLanguage(string language) => CurrentLanguage = language;
        internal static void SetCurrentLanguage(string language) => CurrentLanguage = language;
        internal static void hrw4gph5lx(string language) => CurrentLanguage = language;
        internal static string SelectedLanguage() => CurrentLanguage;
        internal static bool hasInstallLanguageBeenSelected() => CurrentLanguage.Length > 0;
        /// <summary>The program has no language selector window of its own.</summary>
        internal static bool isInstallLanguageSelectorVisible() => false;
        internal static bool LanguageLoaded() => CurrentLanguage.Length > 0;
        internal static bool uvH4TZuAyE() => LanguageLoaded();
        /// <summary>True when texts come from a translation table rather than the callers' defaults.</summary>
        internal static bool hasLocalization() => false;

        // (key) forms: the key is all the caller gives.
        internal static string TranslateString(string text) => text;
        internal static string GetString(string key) => key;
        internal static string GetText(string key) => key;
        internal static string GetTextString(string key) => key;
        internal static string GetTraduction(string key) => key;
        internal static string TranslateSpecialWord(string key) => key;
        internal static string Phrase(string key) => key;

        // (key, default) forms.
        internal static string TranslateString(string key, string text) => text;
        internal static string GetString(string key, string text) => text;
        internal static string getString(string key, string text) => text;
        internal static string GetText(string key, string text) => text;
        internal static string getTextString(string key, string text) => text;
        internal static string GetWord(string key, string text) => text;
        internal static string TextByKey(string key, string text) => text;
        internal static string GetLanguageString(string key, string text) => text;
        internal static string GetTranslation(string key, string text) => text;
        internal static string getTranslation(long id, string text) => text;
        internal static string zd94RQp3kH(string key, string text) => text;
        /// <summary>(text, context): the text is the default.</summary>
        internal static string GetTranslatedText(string text, string context) => text;
        internal static string TXT(LanguageItemType type, LanguageItemName name) => name.ToString();

        /// <summary>Stand-in for the hidden string table: returns the id, decoded from nothing.</summary>
        internal static string x2e4SAFyXo7xT4t2H1(int id) => "#" + id;

        internal static string TLe4aAPuNv(DateTime date) => date.ToString("d", CultureInfo.CurrentCulture);
        internal static string X6e4Oje1aQ(DateTime date) => date.ToString("t", CultureInfo.CurrentCulture);
    }
}
