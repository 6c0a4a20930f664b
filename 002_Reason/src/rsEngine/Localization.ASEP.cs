namespace Reason.rsEngine
{
    internal static partial class Localization
    {
        /// <summary>The services location, under the name the Startups screen compares entries with.</summary>
        internal const string ServicesText = ASEPReader.ASEP_SERVICES;

        // Event-log and message texts of the Startups screen; like the hidden strings they stand as "#" + their name.
        internal const string ASEPText = "#ASEPText";
        internal const string ASEPFixedText = "#ASEPFixedText";
        internal const string StartupMessageASEPRemoved = "#StartupMessageASEPRemoved";
        internal const string StartupMessageASEPsRemoved = "#StartupMessageASEPsRemoved";
    }
}
