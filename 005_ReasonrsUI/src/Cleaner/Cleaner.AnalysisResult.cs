/*
 * Declares the enumerations nested in the partial classes Cleaner and Cleaner.AnalysisResult:
 * named categories of cleanable items, three kinds of location an item can sit at, and two kinds
 * of cleanup.
 */
namespace Reason.rsUI.Cleaner
{
    internal partial class Cleaner
    {
        internal partial class AnalysisResult
        {
            /// <summary>
            /// Each name puts a source (system, Windows Explorer, a browser or an application)
            /// before the double underscore and the item kind after it. Values are implicit and
            /// count up from 0 in declaration order, so inserting or reordering a member renumbers
            /// every later one.
            /// </summary>
            internal enum Groups
            {
                System__Temporary_Files,
                System__Windows_Log_Files,
                System__Dump_Files,
                System__Recycle_Bin,
                System__Windows_Error_Reports,
                System__Defender_Log_Files,
                System__Windows_Cache,
                System__Program_History,
                Windows_Explorer__Run_History,
                Windows_Explorer__Paths_History,
                Windows_Explorer__Document_History,
                Windows_Explorer__Thunbnail_Cache,
                Windows_Explorer__Images_Cache,
                Internet_Explorer__ActiveX_Downloads,
                Internet_Explorer__History,
                Internet_Explorer__Cookies,
                Internet_Explorer__Tracking_Cookies,
                Internet_Explorer__Internet_Cache,
                Internet_Explorer__Recently_Types_URLs,
                Internet_Explorer__Index_Files,
                Microsoft_Edge__Cookies,
                Microsoft_Edge__Tracking_Cookies,
                Microsoft_Edge__Internet_Cache,
                Google_Chrome__Tracking_Local_Storage,
                Google_Chrome__Internet_Cache,
                Google_Chrome__Cookies,
                Google_Chrome__Tracking_Cookies,
                Google_Chrome__History,
                Google_Chrome__Search_History,
                Google_Chrome__Predictive_Search_History,
                Google_Chrome__Keywords_History,
                Google_Chrome__Download_History,
                Google_Chrome__Fav_Icons_History,
                Google_Chrome__Downloads,
                Google_Chrome__Logins,
                Google_Chrome__Top_Sites,
                Google_Chrome__Autofill_Data,
                Mozilla_Firefox__Internet_Cache,
                Mozilla_Firefox__Cookies,
                Mozilla_Firefox__Tracking_Cookies,
                Mozilla_Firefox__History,
                Mozilla_Firefox__Input_History,
                Mozilla_Firefox__Search_History,
                Mozilla_Firefox__Fav_Icons_History,
                /// <summary>
                /// This is the last of the 45 members, so its implicit value is 44.
                /// </summary>
                Application__Flash_Cookies
            }

            /// <summary>
            /// Kinds of location: a file, a registry value or a SQL field. File is 0, so it is the
            /// enum's default value.
            /// </summary>
            internal enum PathTypes
            {
                File,
                RegistryValue,
                SQLField
            }
        }
        /// <summary>
        /// Has two members, JunkFiles = 0 and Privacy = 1, and is nested directly in Cleaner rather
        /// than in AnalysisResult.
        /// </summary>
        internal enum ClenupTypes { JunkFiles, Privacy }
    }
}
