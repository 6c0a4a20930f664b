/*
 * Scans for browser-related persistence entries and draws the results in an owner-drawn list.
 * UpdateDetections resets the panel's UI state and builds a table mapping each browser to registry
 * paths or labels. It wraps every browser and path pair in a delegate that creates ASEPObject
 * records and stores them in ASEPPathObjetcs, then hands all the delegates to
 * EngineUtils.RunUntilConditionsFail on a thread-pool thread. UpdateCounter only ever moves the
 * progress bar forward, and AddGroupHeader inserts de-duplicated header rows tagged "Command". The
 * two draw handlers use that tag to draw headers differently from entry rows, which show a
 * checkbox, text and a colored risk label, while GetShortcutPath and IsValidShortcut check desktop
 * .lnk files.
 */
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsEngine.Utilities.AppUtils;
using Reason.rsEngine.Utilities.FileUtils;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        #region Methods (7) 

        // Private Methods (7) 

        void UpdateDetections()
        {
            // Rebuilds the detection set from scratch: the UI is reset on the calling thread, then
            // the per-path delegates are built and queued, so this method returns before any
            // record has been created. Any exception during setup or queuing is reported as error
            // 1001 instead of reaching the caller.
            try
            {
                // Clearing the selection and the header list together means the owner-draw code
                // highlights no row and AddGroupHeader starts its header list from empty on its
                // next call.
                SelectedIndex = -1;
                groups = null;
                // The list stays disabled while entries are gathered; listViewItems_DrawItem
                // overpaints every row with the control color while Enabled is false.
                listViewItems.Enabled = false;

                // Captured by every delegate below through closure capture; each one reads it in
                // the progress formula count * 100 / 85.
                int countdetections = 0;
                listViewItems.Items.Clear();
                // Resetting to 0 is needed because UpdateCounter only raises currentLoadPercent;
                // without it a second scan would leave the bar at the previous run's highest
                // value.
                currentLoadPercent = 0;

                progressBar.Visible = true;
                // Puts the bar at 1 right after the reset, since 1 is greater than the freshly
                // zeroed currentLoadPercent.
                UpdateCounter(1);
                cmdRemove.Refresh(false);
                // The details panel is hidden because no entry is selected after the reset.
                panelDetails.Visible = false;
                // The empty argument makes the label read "Analyzing entries []..." until a
                // delegate writes the first record path into it.
                lblProgress.Text = String.Format("Analyzing entries [{0}]...", "");
                lblProgress.Visible = true;

                // A new dictionary per scan. Keys are a browser prefix joined to the scanned path
                // string, and values are the ASEPObject lists the delegates build.
                ASEPPathObjetcs = new Dictionary<string, List<ASEPObject>>();

                Dictionary<WebBrowserUtils.WebBrowsers, List<String>> ASEPs;

                // Maps each browser to the strings scanned for it. Every string becomes one
                // delegate, and for Internet Explorer the string is also placed in slot {1} of
                // each record's description.
                ASEPs = new Dictionary<WebBrowserUtils.WebBrowsers, List<String>>();
                // Internet Explorer strings are registry key fragments that begin with a
                // backslash, and they are inserted after [HKCU] in each IE description. This list
                // holds ten entries.
                ASEPs.Add(WebBrowserUtils.WebBrowsers.Internet_Explorer, new List<String> 
                { @"\Software\Microsoft\Internet Explorer\Main",
                  @"\Software\Policies\Microsoft\Internet Explorer\Main", 
                  @"\Software\Classes\CLSID", 
                  @"\Microsoft\Windows\CurrentVersion\Internet Settings", 
                  @"\Software\Policies\Microsoft\Windows\CurrentVersion\Internet Settings", 
                  @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects", 
                  @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects", 
                  @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects", 
                  @"\Microsoft\Internet Explorer", 
                  @"\Software\Microsoft\Internet Explorer\Toolbar" 
                });

                // For Mozilla, Chrome and Safari the strings are labels. They set how many
                // delegates run for that browser and become part of the storage key, so "MO_" plus
                // "Mozilla Firefox" gives "MO_Mozilla Firefox".
                ASEPs.Add(WebBrowserUtils.WebBrowsers.Mozzila, new List<String> 
                { "Mozilla",
                  "Mozilla Firefox",
                  "Mozilla Firefox 3"
                });

                ASEPs.Add(WebBrowserUtils.WebBrowsers.Chrome, new List<String>() { 
                  "Google Chrome 1.x",
                  "Google Chrome 2.x"
                });

                // Safari has a single label, Favorites, so exactly one Safari delegate is created.
                ASEPs.Add(WebBrowserUtils.WebBrowsers.Safari, new List<String> 
                { "Favorites"
                });

                // One ThreadStart per browser and string pair; with the lists above that is 10 + 3
                // + 2 + 1 = 16 delegates.
                List<ThreadStart> eActions = new List<ThreadStart>();

                foreach (KeyValuePair<WebBrowserUtils.WebBrowsers, List<String>> paths in ASEPs)
                {
                    foreach (String A in paths.Value)
                    {
                        // Each delegate only builds records and writes to ASEPPathObjetcs and the
                        // progress controls. Nothing runs here; execution starts when the list is
                        // passed to EngineUtils.RunUntilConditionsFail below.
                        eActions.Add(delegate
                        {
                            // The per-delegate try confines an exception to the pair that raised
                            // it: the exception is reported as error 1002, and that delegate
                            // returns normally instead of throwing.
                            try
                            {

                                // Held as object so it can be passed directly as a String.Format
                                // argument.
                                object oParam = A;

                                // The browser comes from the enclosing pair, and the switch on it
                                // decides which set of records this delegate creates.
                                WebBrowserUtils.WebBrowsers myBrowser = paths.Key;

                                switch (myBrowser)
                                {
                                    case WebBrowserUtils.WebBrowsers.Internet_Explorer:
                                        {
                                            // The same twelve Internet Explorer records are built
                                            // for every IE path; only the path text inside their
                                            // descriptions changes from one path to the next.
                                            List<ASEPObject> objects = new List<ASEPObject>();

                                             // The fourth constructor argument packs a registry
                                             // location as key|empty|subkey#value, giving
                                             // Software\Microsoft\Internet
                                             // Explorer\SearchURL||SearchAssistant#URL here. The
                                             // date argument is the default DateTime value.
                                             ASEPObject tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Force the default typed url [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY, 
                                                 oParam, 
                                                 "SearchAssistant", 
                                                 "URL"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}", 
                                                 @"Software\Microsoft\Internet Explorer\SearchURL", 
                                                 "", 
                                                 "SearchAssistant", 
                                                 "URL"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            // Uses the same layout for the Main key, so the packed
                                            // location is Software\Microsoft\Internet
                                            // Explorer\Main||Main#Local Page. Every IE record uses
                                            // MODULE_REGISTRY_URLSEARCHHOOKS as its module type.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Force the default page url [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam,
                                                 "Main", 
                                                 "Local Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "Local Page"),
                                                  null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);


                                            // This record and the next three point at values under
                                            // the same Main key: Start Page, Search Page,
                                            // MS_DefaultPage and MS_StartPage. All four are rated
                                            // MEDIUM and differ only in the value name after #.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] IE Start Page redirect [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                    oParam,
                                                    "Main", 
                                                    "Start Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "",
                                                 "Main",
                                                 "Start Page"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] IE Search Page redirect [HKCU]\\{1}\\{2}[{3}]",
                                                  ASEPObject.enTypeOfPersistence.REGISTRY,
                                                    oParam,
                                                    "Main", 
                                                    "Search Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "Search Page"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] IE Page Redirect url [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                    oParam,
                                                    "Main", 
                                                    "MS_DefaultPage"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "MS_DefaultPage"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] IE Start url [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                    oParam,
                                                    "Main", 
                                                    "MS_StartPage"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "MS_StartPage"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            // The three auto-completion records (Use FormSuggest,
                                            // FormSuggest Perform, Use AutoComplete) share one
                                            // description and are rated LOW. They are told apart
                                            // only by the value name after # in their packed
                                            // locations.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Policies auto completion to prevent becoming Warning free [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam,
                                                 "Main", 
                                                 "Use FormSuggest"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "Use FormSuggest"),
                                                 null, ASEPObject.enRisk.LOW, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Policies auto completion to prevent becoming Warning free [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam,
                                                 "Main", 
                                                 "FormSuggest Perform"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "FormSuggest Perform"),
                                                 null, ASEPObject.enRisk.LOW, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Policies auto completion to prevent becoming Warning free [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam,
                                                 "Main", 
                                                 "Use AutoComplete"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\Main",
                                                 "", 
                                                 "Main",
                                                 "Use AutoComplete"),
                                                 null, ASEPObject.enRisk.LOW, 0);
                                            objects.Add(tsk1);

                                            // The description names Internet
                                            // Explorer\PhishingFilter as the subkey, while the
                                            // packed location puts PhishingFilter in the key part
                                            // and Main as the subkey, giving
                                            // Software\Microsoft\Internet
                                            // Explorer\PhishingFilter||Main#EnabledV9.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] Protocol Lockdown mechanism to enquire when unknown url is opened [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam,
                                                 "Internet Explorer\\PhishingFilter", 
                                                 "EnabledV9"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Microsoft\Internet Explorer\PhishingFilter",
                                                 "", 
                                                 "Main",
                                                 "EnabledV9"),
                                                 null, ASEPObject.enRisk.LOW, 0);
                                            objects.Add(tsk1);

                                            // The CLSID records pass an empty value name, so their
                                            // packed location ends with # and nothing after it,
                                            // and their description ends with empty brackets.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] ClsID Autorun signature [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY, 
                                                 oParam, 
                                                 "{FBF23B42-E3F0-101B-8488-00AA003E56F8}\\InProcServer32", 
                                                 ""), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}", 
                                                 @"Software\Classes\CLSID\{FBF23B42-E3F0-101B-8488-00AA003E56F8}\InProcServer32", 
                                                 "", 
                                                 "{FBF23B42-E3F0-101B-8488-00AA003E56F8}\\InProcServer32", 
                                                 ""), null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_REGISTRY_URLSEARCHHOOKS,
                                                 String.Format("[{0}] ClsID Autorun signature [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.REGISTRY,
                                                 oParam, 
                                                 "{FBF23B42-E3F0-101B-8488-00AA003E56F8}\\InProcServer32", 
                                                 ""), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Classes\CLSID\{FBF23B42-E3F0-101B-8488-00AA003E56F8}\InProcServer32",
                                                 "", 
                                                 "{FBF23B42-E3F0-101B-8488-00AA003E56F8}\\InProcServer32",
                                                 ""), null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            // This loop touches the progress controls once per
                                            // record and reads only ASEP_PATH, so after it
                                            // finishes the label shows the last record's path.
                                            foreach (ASEPObject o in objects)
                                            {
                                                // The formula scales a count so that 85 maps to 100;
                                                // for example, 42 would give 4200 / 85 = 49 after
                                                // integer division. UpdateCounter ignores any value
                                                // that is not above the current one.
                                                UpdateCounter(countdetections * 100 / 85);
                                                lblProgress.Text = String.Format("Analyzing entries [{0}]...", o.ASEP_PATH);
                                                lblProgress.Visible = true;
                                            }
                                            // The key is the prefix plus the raw path, such as
                                            // IE_\Software\Microsoft\Internet Explorer\Main. Keys
                                            // must be unique within a scan, because Dictionary.Add
                                            // throws ArgumentException on a repeated key; that
                                            // exception is caught below as error 1002.
                                            ASEPPathObjetcs.Add("IE_" + oParam, objects);
                                        }
                                        break;

                                    case WebBrowserUtils.WebBrowsers.Safari:
                                        {
                                            // The Safari branch builds four FILE-persistence
                                            // MODULE_FILE_VERIFY records. Their packed locations
                                            // sit under Software\Google\Chrome\Main, one each for
                                            // Local Page, Start Page, Default_Page_URL and
                                            // Start_Page.
                                            List<ASEPObject> objects = new List<ASEPObject>();

                                            // This format string has only a {0} placeholder;
                                            // String.Format accepts the extra arguments without
                                            // showing them, while the next three descriptions do
                                            // show the path, subkey and value.
                                            ASEPObject tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser default page",
                                                 ASEPObject.enTypeOfPersistence.FILE,
                                                 oParam,
                                                 "Main",
                                                 "Local Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Google\Chrome\Main",
                                                 "", "Main", "Local Page"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser default page [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.FILE,
                                                 oParam,
                                                 "Main",
                                                 "Start Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Google\Chrome\Main",
                                                 "", "Main", "Start Page"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser default page [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.FILE,
                                                 oParam,
                                                 "Main",
                                                 "Default_Page_URL"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Google\Chrome\Main",
                                                 "", "Main", "Default_Page_URL"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser default page [HKCU]\\{1}\\{2}[{3}]",
                                                 ASEPObject.enTypeOfPersistence.FILE,
                                                 oParam,
                                                 "Main",
                                                 "Start_Page"), new DateTime(),
                                                 String.Format(@"{0}|{1}|{2}#{3}",
                                                 @"Software\Google\Chrome\Main",
                                                 "", "Main", "Start_Page"),
                                                 null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            foreach (ASEPObject o in objects)
                                            {
                                                UpdateCounter(countdetections * 100 / 85);
                                                lblProgress.Text = String.Format("Analyzing entries [{0}]...", o.ASEP_PATH);
                                                lblProgress.Visible = true;
                                            }
                                            // Stored under SF_ plus the label; with the single
                                            // Safari label the key is SF_Favorites.
                                            ASEPPathObjetcs.Add("SF_" + oParam, objects);
                                        }
                                        break;

                                    case WebBrowserUtils.WebBrowsers.Mozzila:
                                        {
                                            List<ASEPObject> objects = new List<ASEPObject>();
                                            // Mozilla gets one LOW-risk MODULE_FILE_VERIFY record
                                            // whose location comes from
                                            // networkFiles[NetworkFiles.FILE1]. All three Mozilla
                                            // labels therefore produce the same record and differ
                                            // only in their keys: MO_Mozilla, MO_Mozilla Firefox
                                            // and MO_Mozilla Firefox 3.
                                            ASEPObject tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Mozilla Browser verify files integrity", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), networkFiles[NetworkFiles.FILE1], null, ASEPObject.enRisk.LOW, 0);
                                            objects.Add(tsk1);


                                            foreach (ASEPObject o in objects)
                                            {
                                                UpdateCounter(countdetections * 100 / 85);
                                                lblProgress.Text = String.Format("Analyzing entries [{0}]...", o.ASEP_PATH);
                                                lblProgress.Visible = true;
                                            }
                                            ASEPPathObjetcs.Add("MO_" + oParam, objects);
                                        }
                                        break;

                                    case WebBrowserUtils.WebBrowsers.Chrome:
                                        {
                                            // Chrome records are file paths built on a per-user
                                            // base folder chosen by process bitness. IntPtr.Size
                                            // is 4 in a 32-bit process, which selects
                                            // user_AppDataPath; otherwise user_localAppDataPath is
                                            // used.
                                            List<ASEPObject> objects = new List<ASEPObject>();

                                            // The base folder is joined directly to Google\...,
                                            // with no separator added, so it must already end with
                                            // a backslash for the result to be a valid path.
                                            ASEPObject tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_DOCUMENT_TRUST, String.Format("[{0}] UserPreference file", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Chrome\User Data\Default\UserPreferences", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath), 
                                                null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_DOCUMENT_TRUST, String.Format("[{0}] Google's Browser plugin - aclient.dll", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Google Talk\Plugins\npGoogleTalkPlugin.dll", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath),
                                                null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            // resources.pak is checked with MODULE_FILE_VERIFY,
                                            // while the UserPreferences file and the plugin DLL
                                            // records use MODULE_DOCUMENT_TRUST; all Chrome
                                            // records are rated MEDIUM.
                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser verify files integrity", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Chrome\Application\resources.pak", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath), 
                                                null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_DOCUMENT_TRUST, String.Format("[{0}] UserPreference file", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Chrome\User Data\Default\UserPreferences", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath), 
                                                null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_DOCUMENT_TRUST, String.Format("[{0}] Google's Browser plugin - aclient.dll", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Google Talk\Plugins\npGoogleTalkPlugin.dll", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath), 
                                                null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            tsk1 = new ASEPObject(ASEPObject.enModuleType.MODULE_FILE_VERIFY, String.Format("[{0}] Google's Browser verify files integrity", ASEPObject.enTypeOfPersistence.FILE), new DateTime(), 
                                                String.Format(@"{0}Google\Chrome\Application\resources.pak", 
                                                IntPtr.Size == 4 ? FileUtilsNET.processPath.user_AppDataPath : FileUtilsNET.processPath.user_localAppDataPath), null, ASEPObject.enRisk.MEDIUM, 0);
                                            objects.Add(tsk1);

                                            foreach (ASEPObject o in objects)
                                            {
                                                UpdateCounter(countdetections * 100 / 85);
                                                lblProgress.Text = String.Format("Analyzing entries [{0}]...", o.ASEP_PATH);
                                                lblProgress.Visible = true;
                                            }
                                            // Chrome lists are stored under the FF_ prefix, giving
                                            // the keys FF_Google Chrome 1.x and FF_Google Chrome
                                            // 2.x.
                                            ASEPPathObjetcs.Add("FF_" + oParam, objects);
                                        }
                                        break;

                                    // A browser with no case here creates no records and adds no
                                    // dictionary entry.
                                    default: break;
                                }
                            }
                            catch (Exception ez)
                            {
                                ErrorHandler.DeployError("CNL ERROR TYPE 1002 + " + ez.Message + " | " + ez.StackTrace);
                            }
                        });
                    }
                }
                // All delegates are handed over together on one thread-pool thread, so
                // UpdateDetections returns at once and the records appear while the UI stays
                // responsive.
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate
                {
                    EngineUtils.RunUntilConditionsFail(eActions);
                }));
            }
            catch (Exception ez)
            {
                ErrorHandler.DeployError("CNL ERROR TYPE 1001 + " + ez.Message + " | " + ez.StackTrace);
            }
        }

        /// <summary>
        /// Adds one header row for group key a, at most once per scan. GROUP_1 to GROUP_3 become
        /// "Group 1" to "Group 3", GROUP_4 becomes a single backslash for Chrome or Safari and
        /// "Group 4" otherwise, and any other key is shown as given.
        /// </summary>
        void AddGroupHeader(string a)
        {
            try
            {
                // Lazy creation pairs with UpdateDetections setting groups to null, so the first
                // header after a rescan starts a fresh list.
                if (groups == null)
                {
                    groups = new List<String>();
                }

                // List<string>.Contains uses ordinal, case-sensitive string equality, so "group_1"
                // and "GROUP_1" would count as two different headers.
                if (groups.Contains(a))
                {
                    return;
                }
                // The key is recorded before the row is added, so if the Invoke below throws, the
                // key is still marked as present and later calls with it return early without
                // retrying.
                groups.Add(a);

                string caption = a;

                // The four checks run in sequence, but the keys differ, so at most one of them
                // changes the caption.
                if (String.Equals(a, "GROUP_1"))
                {
                    caption = String.Format("{0}", "Group 1");
                }
                if (String.Equals(a, "GROUP_2"))
                {
                    caption = String.Format("{0}", "Group 2");
                }
                if (String.Equals(a, "GROUP_3"))
                {
                    caption = String.Format("{0}", "Group 3");
                }
                if (String.Equals(a, "GROUP_4"))
                {
                    // Which browser is selected only matters for GROUP_4, where Chrome and Safari
                    // get a backslash caption instead of "Group 4".
                    if (SelectedWebBrowser == WebBrowserUtils.WebBrowsers.Chrome || SelectedWebBrowser == WebBrowserUtils.WebBrowsers.Safari)
                    {
                        caption = "\\";
                    }
                    else
                    {
                        caption = String.Format("{0}", "Group 4");
                    }
                }

                // The "Command" tag marks header rows. listViewItems_DrawItem skips the selection
                // fill and border for them, and listViewItems_DrawSubItem draws their text offset
                // and in the header label's font.
                ListViewItem gListViewItem = new ListViewItem();
                gListViewItem.Text = caption;
                gListViewItem.Tag = "Command";

                // Invoke runs the add on the list view's UI thread and blocks the caller until it
                // finishes. The IsDisposed check skips the call once this control has been
                // disposed.
                if (!IsDisposed)
                {
                    listViewItems.Invoke(new MethodInvoker(delegate
                    {
                        listViewItems.Items.Add(gListViewItem);
                    }));
                }
            }
            catch (Exception ez)
            {
                ErrorHandler.DeployError("CNL ERROR TYPE 1003 + " + ez.Message + " | " + ez.StackTrace);
            }
        }

        /// <summary>
        /// Moves the progress bar forward only: a is applied when it is non-negative and greater
        /// than currentLoadPercent. After 40, a call with 30 or -1 does nothing, while 55 sets both
        /// fields to 55. Exceptions, such as ProgressBar.Value rejecting a value above Maximum, are
        /// swallowed after currentLoadPercent has already been raised.
        /// </summary>
        void UpdateCounter(int a)
        {
            try
            {
                if (a > -1)
                {
                    if (a > currentLoadPercent)
                    {
                        currentLoadPercent = a;
                        progressBar.Value = currentLoadPercent;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the full path of a desktop shortcut named a, or an empty string. The name is
        /// joined as Desktop folder + "\" + a + ".lnk", so "Firefox" becomes
        /// &lt;Desktop&gt;\Firefox.lnk, and the path is returned only if that file exists.
        /// </summary>
        static string GetShortcutPath(object a)
        {
            string r = "";

            try
            {
                // When Comparers.Length(a) is not positive this block is skipped, and r is
                // returned still empty.
                if (Comparers.Length(a) > 0)
                {
                    r = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + a + ".lnk";
                    if (Comparers.Length(r) > 0 && File.Exists(r))
                    {
                        return r;
                    }
                    return "";
                }
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Returns true only when a is non-empty, a.ToString() names an existing file, and
        /// ExistsInASEP(a) returns true. File.Exists is tested first, so ExistsInASEP is not called
        /// for a missing file, and any exception yields false.
        /// </summary>
        static bool IsValidShortcut(object a)
        {
            try
            {
                if (Comparers.Length(a) == 0)
                {
                    return false;
                }
                else if (File.Exists(a.ToString()) && ExistsInASEP(a))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Paints row backgrounds for the owner-drawn list; cell text and checkboxes are drawn
        /// separately by listViewItems_DrawSubItem.
        /// </summary>
        void listViewItems_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            try
            {
                // Painting happens only while the list view reports it is inside a WM_PAINT; at
                // any other time the handler returns without drawing.
                if (!listViewItems.isInWmPaintEvent) { return; }

                // Entry rows, meaning Tag is null or anything other than "Command", get the
                // selection fill when their index equals SelectedIndex, plus a one-pixel bottom
                // border. Header rows get neither.
                if (e.Item.Tag == null || !e.Item.Tag.ToString().Equals("Command"))
                {
                    if (e.ItemIndex == SelectedIndex)
                    {
                        using (SolidBrush b = new SolidBrush(ColorTable.ColorListSelectionDefault))
                        {
                            // The fill is 20 pixels wider than the reported row bounds, so it
                            // covers area past the right edge of e.Bounds.
                            e.Graphics.FillRectangle(b, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 20, e.Bounds.Height));
                        }
                    }

                    using (var pen = new Pen(ColorTable.ColorListBorder, 1))
                    {
                        // The border sits at Y + Height - 1, the last pixel row inside the item,
                        // so the next row's drawing does not cover it.
                        e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width + 20, e.Bounds.Y + e.Bounds.Height - 1);
                    }
                }

                // While the list is disabled during a scan, every row, headers included, is
                // overpainted with the system control color and a bottom border. This hides any
                // selection fill drawn above.
                if (!listViewItems.Enabled)
                {
                    using (SolidBrush b = new SolidBrush(SystemColors.Control))
                    {
                        e.Graphics.FillRectangle(b, e.Bounds);
                    }
                    using (var pen = new Pen(ColorTable.ColorListBorder, 1))
                    {
                        e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws all cell text. Header rows get one caption, entry rows get a checkbox and text in
        /// column 0 and a colored risk label in column 1, and any other column of an entry row
        /// draws nothing.
        /// </summary>
        void listViewItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                if (!listViewItems.isInWmPaintEvent) { return; }

                // Set before any text is drawn, so every string in this handler uses ClearType
                // grid fitting.
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                Rectangle bounds = e.Bounds;

                if (e.Item.Tag != null && e.Item.Tag.ToString().Equals("Command"))
                {
                    // Header text is moved 30 pixels right and 5 pixels down while keeping the
                    // cell's full width and height.
                    bounds = new Rectangle(e.Bounds.X + 30, e.Bounds.Y + 5
                                    , e.Bounds.Width, e.Bounds.Height); // ajust bounds

                    using (var textBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
                    using (var sf = new StringFormat
                    {
                        Trimming = StringTrimming.EllipsisCharacter,
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Near,
                        FormatFlags = StringFormatFlags.NoWrap
                    })
                    {
                        // Headers use lblListHeaderDetails' font, so they match that label rather
                        // than the control's own font.
                        e.Graphics.DrawString(e.SubItem.Text, lblListHeaderDetails.Font, textBrush, bounds, sf); // draw entry text
                    }
                }
                else
                {
                    if (e.ColumnIndex == 0)
                    {
                        // Column 0 leaves room on the left for the checkbox: the text starts 52
                        // pixels in and is 62 pixels narrower. For a 300-pixel cell at X = 0, the
                        // text box spans 52 to 290.
                        bounds = new Rectangle(e.Bounds.X + 52, e.Bounds.Y
                                    , e.Bounds.Width - 62, e.Bounds.Height); // ajust bounds

                        using (var textBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
                        using (var sf = new StringFormat
                        {
                            Trimming = StringTrimming.EllipsisCharacter,
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Near,
                            FormatFlags = StringFormatFlags.NoWrap
                        })
                        {
                            e.Graphics.DrawString(e.SubItem.Text, Font, textBrush, bounds, sf); // draw entry text
                        }

                        // The checkbox is drawn from e.Item.Checked at X + 32, Y + 12, left of the
                        // text area that starts at X + 52.
                        e.Graphics.DrawCheckBox(e.Bounds.X + 32, e.Bounds.Y + 12, e.Item.Checked, true, false, false);
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        // Column 1 holds the risk level as text. It is checked against HIGH,
                        // MEDIUM, LOW and NONE in that order, and the first match picks both the
                        // label and its color; NONE shares ColorLow with LOW.
                        Color colortext = ColorTable.ColorFaceOnWhiteDefault;
                        String text = "";

                        if (Comparers.AreEquals(e.SubItem.Text, ASEPObject.enRisk.HIGH))
                        {
                            text = ASEPObject.enRisk.HIGH;
                            colortext = ColorTable.ColorRisk;
                        }
                        else if (Comparers.AreEquals(e.SubItem.Text, ASEPObject.enRisk.MEDIUM))
                        {
                            text = ASEPObject.enRisk.MEDIUM;
                            colortext = ColorTable.ColorMedium;
                        }
                        else if (Comparers.AreEquals(e.SubItem.Text, ASEPObject.enRisk.LOW))
                        {
                            text = ASEPObject.enRisk.LOW;
                            colortext = ColorTable.ColorLow;
                        }
                        else if (Comparers.AreEquals(e.SubItem.Text, ASEPObject.enRisk.NONE))
                        {
                            text = ASEPObject.enRisk.NONE;
                            colortext = ColorTable.ColorLow;
                        }
                        else
                        {
                            // Text that matches no risk level, including an empty cell, is shown
                            // as Registry_Strings.DataNotAssigned in ColorGood, so every entry row
                            // still gets a label.
                            text = String.Format("{0}", RegistryExplorer.Registry_Strings.DataNotAssigned);
                            colortext = ColorTable.ColorGood;
                        }

                        // A prefix is added only when the installed OS UI culture's IETF tag is
                        // pt-BR (case-insensitive): RISK_DISPLAY goes before a risk level and
                        // SERVICES_NOARGStatusField before DataNotAssigned. All other cultures
                        // draw the bare text.
                        if (CultureInfo.InstalledUICulture.IetfLanguageTag.Equals("pt-BR", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (text.Equals(ASEPObject.enRisk.HIGH))
                            {
                                text = String.Format("{0}{1}", RegistryExplorer.Registry_Strings.RISK_DISPLAY, ASEPObject.enRisk.HIGH);
                            }
                            else if (text.Equals(ASEPObject.enRisk.MEDIUM))
                            {
                                text = String.Format("{0}{1}", RegistryExplorer.Registry_Strings.RISK_DISPLAY, ASEPObject.enRisk.MEDIUM);
                            }
                            else if (text.Equals(ASEPObject.enRisk.LOW))
                            {
                                text = String.Format("{0}{1}", RegistryExplorer.Registry_Strings.RISK_DISPLAY, ASEPObject.enRisk.LOW);
                            }
                            else if (text.Equals(ASEPObject.enRisk.NONE))
                            {
                                text = String.Format("{0}{1}", RegistryExplorer.Registry_Strings.RISK_DISPLAY, ASEPObject.enRisk.NONE);
                            }
                            else if (text.Equals(RegistryExplorer.Registry_Strings.DataNotAssigned))
                            {
                                text = String.Format("{0}{1}", RegistryExplorer.Registry_Strings.SERVICES_NOARGStatusField, RegistryExplorer.Registry_Strings.DataNotAssigned);
                            }
                        }

                        using (var textBrush = new SolidBrush(colortext))
                        using (var sf = new StringFormat
                        {
                            Trimming = StringTrimming.EllipsisCharacter,
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Near,
                            FormatFlags = StringFormatFlags.NoWrap
                        })
                        {
                            // Risk labels use cmdRemove's font and the unadjusted cell bounds,
                            // unlike column 0, whose bounds are shifted to make room for the
                            // checkbox.
                            e.Graphics.DrawString(text, cmdRemove.Font, textBrush, bounds, sf);
                        }
                    }
                }
            }
            catch { }
        }
        #endregion Methods 
    }
}
