/*
 * Forwards calls from loosely typed callers to framework APIs, Windows Forms objects, registry,
 * file, JSON and marshalling helpers, the program's managers, and members of this partial class,
 * through small static methods. Each method takes arguments as object or plain values, casts them
 * to the concrete type the target expects, and returns the target's result unchanged, boxed as
 * object where it is a reference. Each method here is marked NoInlining, so the JIT keeps it as
 * its own call frame instead of folding it into the caller. The only shared state touched is the
 * static fields QuiteMode, DelayIcons and IsICB, which are written, and BFReportPath and TFNShow,
 * which are read. Some of these calls must run in a fixed order: a thread's apartment state is set
 * before it starts, and unmanaged memory is allocated, filled and then freed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Managers;


namespace Reason.rsUI
{
    internal static partial class Program
    {
        /// <summary>
        /// The apartment state can only be changed before the thread starts, so call this ahead of
        /// StartThread; on a started thread the framework throws ThreadStateException, and a wrong
        /// type in a throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadApartmentState(object a, ApartmentState c)
        {
((Thread)a).SetApartmentState((ApartmentState)c);
        }

        /// <summary>
        /// Starting a thread twice throws ThreadStateException, so each Thread object passed here
        /// can be started only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object a)
        {
((Thread)a).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsOnline()
        {
return NetUtils.isOnline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid NewGuid()
        {
return Guid.NewGuid();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUuid()
        {
return Manager.UUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentLanguage()
        {
return LanguageManager.CurrentLanguage;
        }

        /// <summary>
        /// Forwards to GetIntValue in this partial class and returns its result unchanged; the same
        /// one-line pattern is used by every Call-prefixed method below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallGetIntValue()
        {
return GetIntValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Reason.rsUtils.SubscriptionManager.SubscriptionStatuses GetSubscriptionStatus()
        {
return Reason.rsUtils.SubscriptionManager.getSubscriptionStatus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDaysInstalled()
        {
return Reason.rsUtils.SubscriptionManager.getDaysInstalled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTrialDaysRemaining()
        {
return Reason.rsUtils.SubscriptionManager.getTrialDaysRemaining();
        }

        /// <summary>
        /// String.Concat over an object array turns null elements into empty text, so {"a", null,
        /// 5} yields "a5"; a must really be object[], or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a)
        {
return String.Concat((object[])a);
        }

        /// <summary>
        /// The string overload of IndexOf compares with the current culture and returns -1 when c
        /// is not found, so "hello" with "l" gives 2 and an empty c gives 0; a null c throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOf(object a, object c)
        {
return ((string)a).IndexOf((string)c);
        }

        /// <summary>
        /// Here c is the start index and e is the length, not an end index, so "abcdef" with 2 and
        /// 3 gives "cde"; if c plus e runs past the end, Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringSubstring(object a, int c, int e)
        {
return ((string)a).Substring((int)c, (int)e);
        }

        /// <summary>
        /// The two ints are cast again to int, which changes nothing; their meaning is set by
        /// frmMain.ShowMessage, and a must be a frmMain or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMainMessage(object a, object c, object e, int f, int k)
        {
return ((frmMain)a).ShowMessage((string)c, (string)e, (int)f, (int)k);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlVisible(object a)
        {
return ((Control)a).Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FormWindowState GetWindowState(object a)
        {
return ((Form)a).WindowState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object a, FormWindowState c)
        {
((Form)a).WindowState = (FormWindowState)c;
        }

        /// <summary>
        /// e is passed straight through as ShowDialogForm's bool flag; the DialogResult that method
        /// returns is handed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMainDialog(object a, object c, bool e)
        {
return ((frmMain)a).ShowDialogForm((Form)c, (bool)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateMainForm(object a)
        {
((frmMain)a).ActivateWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QueryFormState(object a)
        {
return ((frmBase)a).QueryState();
        }

        /// <summary>
        /// FindWindow returns IntPtr.Zero when no window matches, which is why results of this call
        /// are usually compared with PointersDiffer against IntPtr.Zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr FindWindowByName(object a, object c)
        {
return NativeMethods.FindWindow((string)a, (string)c);
        }

        /// <summary>
        /// Compares the two handles by value, so the result is true exactly when the addresses
        /// differ, for example a found handle against IntPtr.Zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PointersDiffer(IntPtr a, IntPtr c)
        {
return a != c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptString(object a)
        {
return StringCrypt.es((string)a);
        }

        /// <summary>
        /// Marshal.SizeOf on an instance gives the unmanaged byte size of its layout, the count
        /// AllocGlobal needs; a type without sequential or explicit layout makes it throw
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStructSize(object a)
        {
return Marshal.SizeOf(a);
        }

        /// <summary>
        /// Memory from AllocHGlobal is not managed by the garbage collector and stays allocated
        /// until FreeGlobal is called with the same pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocGlobal(int a)
        {
return Marshal.AllocHGlobal((int)a);
        }

        /// <summary>
        /// Passing true for e tells StructureToPtr to free the fields of a structure already stored
        /// at c before writing, so true is only valid when c already holds an earlier copy of the
        /// same structure; freshly allocated memory needs false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyStructToPointer(object a, IntPtr c, bool e)
        {
Marshal.StructureToPtr(a, c, (bool)e);
        }

        /// <summary>
        /// Frees a block obtained from AllocGlobal; freeing the same pointer twice, or using it
        /// afterwards, corrupts unmanaged memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeGlobal(IntPtr a)
        {
Marshal.FreeHGlobal(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
return Thread.CurrentThread;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetManagedThreadId(object a)
        {
return ((Thread)a).ManagedThreadId;
        }

        /// <summary>
        /// IsTerminating is true when the runtime will end the process after the
        /// unhandled-exception event returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTerminating(object a)
        {
return ((UnhandledExceptionEventArgs)a).IsTerminating;
        }

        /// <summary>
        /// ExceptionObject is typed object because code outside C# can throw values that are not
        /// Exception instances, so callers cannot assume it casts to Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnhandledExceptionObject(object a)
        {
return ((UnhandledExceptionEventArgs)a).ExceptionObject;
        }

        /// <summary>
        /// ThreadExceptionEventArgs comes from Windows Forms' UI-thread exception event, and unlike
        /// the unhandled-exception event its Exception is always an Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThreadException(object a)
        {
return ((ThreadExceptionEventArgs)a).Exception;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly()
        {
return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Location is the full path of the loaded file; for an assembly loaded from bytes it is an
        /// empty string, so a directory taken from it is then empty too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyLocation(object a)
        {
return ((Assembly)a).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess()
        {
return System.Diagnostics.Process.GetCurrentProcess();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProcessId(object a)
        {
return ((System.Diagnostics.Process)a).Id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallIsConditionMet()
        {
return IsConditionMet();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallIsObjectValid(object a)
        {
return IsObjectValid(a);
        }

        /// <summary>
        /// Background threads do not keep the process alive, so once every foreground thread ends
        /// the runtime stops such a thread without running its remaining code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadBackground(object a, bool c)
        {
((Thread)a).IsBackground = (bool)c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object a)
        {
((Control)a).Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a)
        {
((Form)a).Close();
        }

        /// <summary>
        /// Dispose on a Form or other Component releases its native handle and resources; the
        /// object should not be used after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object a)
        {
((Component)a).Dispose();
        }

        /// <summary>
        /// The DateTime equality operator compares only Ticks and ignores Kind, so a local and a
        /// UTC value with the same tick count count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DatesEqual(DateTime a, DateTime c)
        {
return a == c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallBuildFromFlag(bool a)
        {
return BuildFromFlag(a);
        }

        /// <summary>
        /// ToUpper uses the current culture, so the same input can give different results on
        /// machines with different regional settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringToUpper(object a)
        {
return ((string)a).ToUpper();
        }

        /// <summary>
        /// Writes the static QuiteMode field directly, so the new value is seen by every later
        /// reader in this process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQuiteMode(bool a)
        {
QuiteMode = (bool)a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallApplyDate(DateTime a)
        {
ApplyDate(a);
        }

        /// <summary>
        /// Casts a back to its own enum type, which changes nothing, and hands both value arguments
        /// to the configuration manager as untyped objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFeature(ConfigurationManager.Features a, object c, object e)
        {
ConfigurationManager.SetFeatureValue((ConfigurationManager.Features)a, c, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrialStart(bool a)
        {
Reason.rsUtils.SubscriptionManager.setTrialStart((bool)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshSubscription()
        {
Reason.rsUI.Managers.SubscriptionManager.RefreshSubscription();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateMainForm(object a)
        {
((frmMain)a).UpdateView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallRunRoutine()
        {
RunRoutine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAutomationValue()
        {
return AutomationManager.GetValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunAutomation(object a, object c, int e, int f, int k, int m)
        {
AutomationManager.Run(a, c, (int)e, (int)f, (int)k, (int)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsContentMenuEnabled(AutomationManager.ContentMenuTypes a)
        {
return AutomationManager.IsContentMenuEnabled(a);
        }

        /// <summary>
        /// The string overload of StartsWith is culture-sensitive, and an empty c returns true for
        /// any string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object a, object c)
        {
return ((string)a).StartsWith((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringTrim(object a)
        {
return ((string)a).Trim();
        }

        /// <summary>
        /// Directory.Exists and File.Exists never throw on bad input: a null, empty or invalid path
        /// simply returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object a)
        {
return Directory.Exists((string)a);
        }

        /// <summary>
        /// Path.Combine returns c alone when c is rooted, so "C:\\a" with "b" gives "C:\\a\\b" but
        /// "C:\\a" with "D:\\x" gives "D:\\x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object a, object c)
        {
return Path.Combine((string)a, (string)c);
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders, does nothing if the folder
        /// already exists, and returns a DirectoryInfo for it either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object a)
        {
return Directory.CreateDirectory((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShortcutDescription(object a, object c)
        {
((ShellUtils.Shortcut)a).Description = (string)c;
        }

        /// <summary>
        /// GetDirectoryName strips the last path segment, so "C:\\a\\b.lnk" gives "C:\\a", while a
        /// root such as "C:\\" gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object a)
        {
return Path.GetDirectoryName((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShortcutWorkingDirectory(object a, object c)
        {
((ShellUtils.Shortcut)a).WorkingDirectory = (string)c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveShortcut(object a, object c)
        {
((ShellUtils.Shortcut)a).Save((string)c);
        }

        /// <summary>
        /// GetFolderPath returns an empty string, not null, when the requested special folder does
        /// not exist on the machine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(Environment.SpecialFolder a)
        {
return Environment.GetFolderPath((Environment.SpecialFolder)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a)
        {
return File.Exists((string)a);
        }

        /// <summary>
        /// Stores the given long in the static DelayIcons field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDelayIcons(long a)
        {
DelayIcons = (long)a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallRunSetup()
        {
RunSetup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object a)
        {
return ((Assembly)a).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyVersion(object a)
        {
return ((AssemblyName)a).Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingDecrypted(object a)
        {
return Settings.getSettingDecrypted((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallGetCount()
        {
return GetCount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSettingEncrypted(object a, object c)
        {
Settings.setSettingEncrypted((string)a, (object)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMaxRemovalTrialEnabled()
        {
return ConfigurationManager.EnableMaxRemovalTrial;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptString(object a)
        {
return StringCrypt.ds((string)a);
        }

        /// <summary>
        /// Stores the flag in the static IsICB field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsICB(bool a)
        {
IsICB = (bool)a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object a, object c, object e)
        {
return RegistryUtils.GetRegistryValue((RegistryKey)a, (string)c, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteRegistryKey(object a, object c, bool e)
        {
return RegistryUtils.DeleteRegistryKey((RegistryKey)a, (string)c, (bool)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanFilePath(object a)
        {
return FileSystemUtils.cleanFilePath((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBFReportPath()
        {
return BFReportPath;
        }

        /// <summary>
        /// String.Equals with a string argument compares ordinally and case-sensitively and returns
        /// false for a null c, but a null a throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object c)
        {
return ((string)a).Equals((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWhitelistedFile(object a, bool c, bool e)
        {
return WhitelistManager.isWhitelistedFile((FileObject)a, (bool)c, (bool)e);
        }

        /// <summary>
        /// The indexer returns one UTF-16 code unit, not a full character, and throws
        /// IndexOutOfRangeException when c is outside 0 to Length minus 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object a, int c)
        {
return ((string)a)[(int)c];
        }

        /// <summary>
        /// Both arguments are objects, so each is turned into text with ToString and a null becomes
        /// empty; 1 and "x" give "1x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object a, object c)
        {
return String.Concat(a, c);
        }

        /// <summary>
        /// Code points above 0xFFFF come back as a two-char surrogate pair, so 0x1F600 gives a
        /// string of length 2; values in the surrogate range or above 0x10FFFF throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertFromUtf32(int a)
        {
return Char.ConvertFromUtf32((int)a);
        }

        /// <summary>
        /// A single-object Concat returns the argument's ToString result, or an empty string for
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatOne(object a)
        {
return String.Concat(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallTransform(object a)
        {
return Transform(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJson(object a)
        {
return rsEngine.Utilities.JSONUtils.JSON.Parse((string)a);
        }

        /// <summary>
        /// Looks up child c of the JSON node a by name and returns the child node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJsonNode(object a, object c)
        {
return ((rsEngine.Utilities.JSONUtils.JSONNode)a)[(string)c];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJsonValue(object a)
        {
return ((rsEngine.Utilities.JSONUtils.JSONNode)a).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallProcessObject(object a)
        {
return ProcessObject(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnhandledDetections(bool a, bool c)
        {
return ScanManager.getUnhandledDetectionsAsScanResults((bool)a, (bool)c);
        }

        /// <summary>
        /// Reads the countScanDetectionObjects field of a ScanResults value, such as the one
        /// returned by GetUnhandledDetections.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountDetections(object a)
        {
return ((ScanManager.ScanResults)a).countScanDetectionObjects;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMfgName()
        {
return SystemUtils.GetMfgName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMfgNameWmi()
        {
return SystemUtils.GetMfgNameWMI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMfgModel()
        {
return SystemUtils.GetMfgModel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallBuildValue(object a, object c, object e)
        {
return BuildValue(a, c, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenInWebBrowser(object a, bool c, bool e)
        {
ProcessesUtils.executeProcessWebBrowser((string)a, (bool)c, (bool)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubscriptionCode()
        {
return Reason.rsUtils.SubscriptionManager.getSubscriptionCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
return Encoding.UTF8;
        }

        /// <summary>
        /// Paired with GetUtf8Encoding and ToBase64: "abc" becomes the bytes 61 62 63, which encode
        /// as "YWJj".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBytes(object a, object c)
        {
return ((Encoding)a).GetBytes((string)c);
        }

        /// <summary>
        /// Base64 output is four characters for every three input bytes, padded with "=", so two
        /// bytes give three characters plus one "=".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64(object a)
        {
return Convert.ToBase64String((byte[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGeoCountry()
        {
return APIManager.getGEOCountry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTfnEnabled()
        {
return ConfigurationManager.EnableTFN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetTFNShow()
        {
return TFNShow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object a)
        {
return String.IsNullOrEmpty((string)a);
        }

        /// <summary>
        /// AppendLine adds c followed by Environment.NewLine and returns the same builder, so
        /// results can be chained back into this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLine(object a, object c)
        {
return ((StringBuilder)a).AppendLine((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentClientVersion()
        {
return Manager.CurrentClientVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentVersion()
        {
return Manager.CurrentVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCurrentPid()
        {
return Manager.CurrentPID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime CallGetReferenceDate()
        {
return GetReferenceDate();
        }

        /// <summary>
        /// Sorts the list in place into ascending order; duplicates stay and no new list is
        /// created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortIntList(object a)
        {
((List<int>)a).Sort();
        }

        /// <summary>
        /// Each character in c is removed from the end until a character not in c is found, so
        /// "1.500" with {'0'} gives "1.5"; a null or empty array trims whitespace instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringTrimEnd(object a, object c)
        {
return ((string)a).TrimEnd((char[])c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallIsFlagSet()
        {
return IsFlagSet();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsChromeExtensionProtectionEnabled()
        {
return ConfigurationManager.EnableChromeExtensionProtection;
        }
    }

}
