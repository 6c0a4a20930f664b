namespace Reason.rsEngine
{
    internal static partial class Localization
    {
        // Texts of the scanning settings page; like the hidden strings they stand as "#" + their name.
        internal const string Advanced = "#Advanced", AdvancedScanInstructions = "#AdvancedScanInstructions", CompoundArchives = "#CompoundArchives";
        internal const string CompoundFiles = "#CompoundFiles", CompoundsInstallers = "#CompoundsInstallers", CompundOLE = "#CompundOLE";
        internal const string DisplayScanningProgress = "#DisplayScanningProgress", FileTypes = "#FileTypes", FileTypesAll = "#FileTypesAll";
        internal const string FileTypesExtension = "#FileTypesExtension", FileTypesFormat = "#FileTypesFormat", FullScan = "#FullScan";
        internal const string Methods = "#Methods", Optimize = "#Optimize", OptimizeDetails = "#OptimizeDetails";
        internal const string QuickScan = "#QuickScan", ScanCloud = "#ScanCloud", ScanDays = "#ScanDays";
        internal const string ScanDaysEvery = "#ScanDaysEvery", ScanDaysOther = "#ScanDaysOther", ScanEnabled = "#ScanEnabled";
        internal const string ScanHeuristics = "#ScanHeuristics", ScanSignatures = "#ScanSignatures", ScanType = "#ScanType";
        internal const string ScanningDetails = "#ScanningDetails", ScanningNotifications = "#ScanningNotifications", ScanningSettings = "#ScanningSettings";
        internal const string Scantime = "#Scantime", ScheduledScan = "#ScheduledScan", ShowResultsOfStartupScans = "#ShowResultsOfStartupScans";
    }
}
