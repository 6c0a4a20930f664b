/*
 * Gathers static forwarding helpers for the home feature control. Each helper takes loosely typed
 * object arguments, casts them to the concrete type its target expects, and passes them to the
 * engine settings, the scan, process, queue and subscription managers, the Program class,
 * resources, or standard WinForms, string and date members. None of the helpers holds state;
 * whatever shared state they touch lives in the static events and properties of those managers.
 * Paired Add and Remove helpers work on the same static events, so each Remove call needs a
 * delegate equal to the one added. A wrong argument type fails at the cast with
 * InvalidCastException, before the target runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        /// <summary>
        /// Every helper is marked NoInlining, so the JIT keeps each one as its own call frame. This
        /// one passes its argument through uncast, leaving the type check to the target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyProgram(object a) => Program.BmyjzgO3qu(a);

        /// <summary>
        /// The cast throws InvalidCastException for a delegate of any other type. A null value
        /// passes the cast, so what happens then depends on the event's accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddScanResumeHandler(object a) => ScanManager.ScanResumeEvent += (ScanManager.ScanResumeEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddScanProgressHandler(object a) => ScanManager.ScanProgressEvent += (ScanManager.ScanProgressEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddScanDetectionHandler(object a) => ScanManager.ScanDetectionEvent += (ScanManager.ScanDetectionEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddScanErrorHandler(object a) => ScanManager.ScanErrorEvent += (ScanManager.ScanErrorEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddScanCategoryHandler(object a) => ScanManager.ScanCategoryEvent += (ScanManager.ScanCategoryEventHandler)a;

        /// <summary>
        /// The string == operator compares ordinally and case-sensitively, so "Abc" against "abc"
        /// gives false. Two nulls compare equal, but null against "" does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsEqual(object a, object c) => (string)a == (string)c;

        /// <summary>
        /// The name is fully qualified so that it binds to the engine's settings class; the key
        /// must be a string or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingString(object a) => Reason.rsEngine.Settings.getSettingString((string)a);

        /// <summary>
        /// ToLower uses the current culture, so results can differ between machines; under a
        /// Turkish culture, "I" becomes a dotless i. A null argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object a) => ((string)a).ToLower();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentVersion() => Program.CurrentVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFeaturesActive() => ConfigurationManager.FeaturesActive;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddQueuedEventLog(object a) => EventLogManager.addQueuedEventLog((EventLogManager.EventLog)a);

        /// <summary>
        /// DateTime.Now is local time, so an interval measured between two readings can jump by an
        /// hour across a daylight-saving change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() => DateTime.Now;

        /// <summary>
        /// Only the key is cast; the value c reaches the engine as a plain object, so its type is
        /// checked there, if at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSetting(object a, object c) => Reason.rsEngine.Settings.setSetting((string)a, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShouldShowNotifications() => Manager.shouldShowNotifications();

        /// <summary>
        /// The casts map a to frmMain and e and f to strings, while the int and the icon pass
        /// unchanged in their original order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMainNotification(object a, int c, object e, object f, ToolTipIcon k) => ((frmMain)a).HBvveualft(c, (string)e, (string)f, k);

        /// <summary>
        /// This accepts only a List&lt;string&gt; or a subclass of it; an array or any other IList
        /// fails the cast, and null throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object a) => ((List<string>)a).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void QueueScan(object a) => ScanQueueManager.MMZKSqEuJk(a);

        /// <summary>
        /// Trim strips leading and trailing whitespace only, so "  C:\\data \t" becomes "C:\\data"
        /// while inner spaces stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object a) => ((string)a).Trim();

        /// <summary>
        /// Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
        /// adds 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) => ((string)a).Length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPathDirectory(object a) => FileSystemUtils.isPathDirectory((string)a);

        /// <summary>
        /// File.Exists never throws for a bad path. It returns false for null, empty or malformed
        /// input and for an existing directory, which is why directories need the separate
        /// IsPathDirectory check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a) => File.Exists((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadStartedHandler(object a) => ProcessManager.LoadStartedEvent += (ProcessManager.LoadStartedEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadCompletedHandler(object a) => ProcessManager.LoadCompletedEvent += (ProcessManager.LoadCompletedEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadProgressHandler(object a) => ProcessManager.LoadProgressEvent += (ProcessManager.LoadProgressEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetProgramState() => Program.q2HDQ36hUW();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProtectionActive() => ProtectionManager.IsActive;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProcessLoading() => ProcessManager.IsLoading;

        /// <summary>
        /// Replace swaps every ordinal occurrence, so "a-b-c" with "-" and "/" gives "a/b/c". An
        /// empty search string throws ArgumentException and a null one throws
        /// ArgumentNullException, while a null replacement deletes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object a, object c, object e) => ((string)a).Replace((string)c, (string)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse() => false;

        /// <summary>
        /// The cast requires IDisposable, and a null argument throws NullReferenceException rather
        /// than being skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSubscription(object a) => Reason.rsUI.Managers.SubscriptionManager.yd0ZULa66a(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendToProgram(object a) => Program.LvPjcpwYJt(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PassToProgram(object a) => Program.bgiJA12kDh(a);

        /// <summary>
        /// This is the counterpart of AddScanResumeHandler. The removal must receive a delegate
        /// with the same target and method as the one added, or the static event keeps the handler
        /// and, through it, its target alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveScanResumeHandler(object a) => ScanManager.ScanResumeEvent -= (ScanManager.ScanResumeEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveScanProgressHandler(object a) => ScanManager.ScanProgressEvent -= (ScanManager.ScanProgressEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveScanDetectionHandler(object a) => ScanManager.ScanDetectionEvent -= (ScanManager.ScanDetectionEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveScanErrorHandler(object a) => ScanManager.ScanErrorEvent -= (ScanManager.ScanErrorEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveScanCategoryHandler(object a) => ScanManager.ScanCategoryEvent -= (ScanManager.ScanCategoryEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLoadStartedHandler(object a) => ProcessManager.LoadStartedEvent -= (ProcessManager.LoadStartedEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLoadCompletedHandler(object a) => ProcessManager.LoadCompletedEvent -= (ProcessManager.LoadCompletedEventHandler)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLoadProgressHandler(object a) => ProcessManager.LoadProgressEvent -= (ProcessManager.LoadProgressEventHandler)a;

        /// <summary>
        /// Component.Dispose releases the component and raises its Disposed event; using the object
        /// afterwards is not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object a) => ((Component)a).Dispose();

        /// <summary>
        /// The timer is the WinForms Timer, where setting Enabled to true equals Start() and false
        /// equals Stop(). Its Tick events arrive on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object a, bool c) => ((Timer)a).Enabled = c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeFont(object a) => ((Font)a).Dispose();

        /// <summary>
        /// The flag is passed through as the disposing argument: true means managed resources are
        /// released as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeContainer(object a, bool c) => ((ContainerControl)a).Dispose(c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlDisposed(object a) => ((Control)a).IsDisposed;

        /// <summary>
        /// Control.Invoke runs the delegate synchronously on the thread that owns the control's
        /// handle and returns the delegate's result. It throws if no handle exists yet, so callers
        /// pair it with IsControlHandleCreated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeControl(object a, object c) => ((Control)a).Invoke((Delegate)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlHandleCreated(object a) => ((Control)a).IsHandleCreated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProgramValue() => Program.XsMDTL6qkW();

        /// <summary>
        /// Two SubscriptionManager classes are in play, so the return type names the rsUtils enum
        /// while the call goes to the rsUI.Managers class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Reason.rsUtils.SubscriptionManager.SubscriptionStatuses GetSubscriptionStatus() => Reason.rsUI.Managers.SubscriptionManager.HyjKQsIG3f();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSubscriptionDaysRemaining() => Reason.rsUtils.SubscriptionManager.getSubscriptionDaysRemaining();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetLanguageFlag() => Managers.LanguageManager.uvH4TZuAyE();

        /// <summary>
        /// string.Concat treats null parts as empty, so "a", null, "c" gives "ac" without throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat3(object a, object c, object e) => string.Concat((string)a, (string)c, (string)e);

        /// <summary>
        /// A null array throws ArgumentNullException, while null elements inside it count as empty
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object a) => string.Concat((string[])a);

        /// <summary>
        /// On Windows Environment.NewLine is "\r\n", two characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine() => Environment.NewLine;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object a, object c, object e, object f) => string.Concat((string)a, (string)c, (string)e, (string)f);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ConfigurationManager.LicenseModes GetLicenseMode() => ConfigurationManager.LicenseMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMaxRemovalTrialEnabled() => ConfigurationManager.EnableMaxRemovalTrial;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsQuietMode() => Program.QuiteMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTrialDaysRemaining() => Reason.rsUtils.SubscriptionManager.getTrialDaysRemaining();

        /// <summary>
        /// InvokeRequired returns false when no handle exists anywhere in the parent chain, so a
        /// false result alone does not prove the caller is on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInvokeRequired(object a) => ((Control)a).InvokeRequired;

        /// <summary>
        /// Color equality compares ARGB and the known-colour name and state, so Color.White against
        /// Color.FromArgb(255, 255, 255) is false even though the pixels match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsEqual(Color a, Color c) => a == c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage1() => Resources.XRFSRXTZCb();

        /// <summary>
        /// Assigning Image replaces the reference only; the PictureBox does not dispose the image
        /// it held before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object a, object c) => ((PictureBox)a).Image = (Image)c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage2() => Resources.B8ZShLPEJJ();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallProgramWithFlag(bool a, object c, object e) => Program.gxFDP7pjnJ(a, c, e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshMainForm(object a) => ((frmMain)a).HZOvShdu8B();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetDelayRTP() => Program.DelayRTP;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetProgramCondition() => Program.k14jTvWK8r();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage3() => Resources.we1SCrDXnR();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage4() => Resources.YTfS76JBhT();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFeature(frmMain.Features a, object c) => Program.Psg6vEgRKy(a, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetProgramStatusFlag() => Program.YOJDioyOmS();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProgramCount() => Program.Q0KDNF9A77();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage5() => Resources.qwuSpWiE7s();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage6() => Resources.PVuSX2L3aG();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat2(object a, object c) => string.Concat((string)a, (string)c);

        /// <summary>
        /// Like GetSettingString, the key is cast to string; the stored value comes back as a
        /// DateTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetSettingDateTime(object a) => Reason.rsEngine.Settings.getSettingDateTime((string)a);

        /// <summary>
        /// The comparison is strict, so equal instants give false. DateTime comparison uses ticks
        /// only and ignores Kind, so a UTC value compared with a local Now is off by the zone
        /// offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLater(DateTime a, DateTime c) => a > c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDate(DateTime a) => Managers.LanguageManager.TLe4aAPuNv(a);

        /// <summary>
        /// The TimeSpan and flag go to StringUtils.FormatTimeSpanDisplay unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTimeSpan(TimeSpan a, bool c) => StringUtils.FormatTimeSpanDisplay(a, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTime(DateTime a) => Managers.LanguageManager.X6e4Oje1aQ(a);

        /// <summary>
        /// This repeats IsInvokeRequired with the same cast and the same handle caveat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckInvokeRequired(object a) => ((Control)a).InvokeRequired;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeDelegate(object a, object c) => ((Control)a).Invoke((Delegate)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetProgramDate() => Program.zRYjhXCkE8();

        /// <summary>
        /// Equality compares ticks only, so two values differing just in Kind count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DatesEqual(DateTime a, DateTime c) => a == c;

        /// <summary>
        /// Color.White is a named known colour; see ColorsEqual for why comparing it with an
        /// ARGB-built white fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor() => Color.White;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Program.DisplayStatues GetDisplayStatus() => Program.LNajy2G04j();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage7() => Resources.DBTs06ZRfC();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage8() => Resources.oMdsGrSYBT();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage9() => Resources.drfsQge4t5();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Program.DisplayStatusReasons GetDisplayStatusReason() => Program.cvDj7CM9dS();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProgramNumber() => Program.glwjdNgP53();

        /// <summary>
        /// The full namespace selects the project's own Button base control rather than the
        /// WinForms Button; a WinForms Button fails this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonGood(object a) => ((Reason.rsUICtls.BaseControls.Button)a).setButtonOKGood();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonMedium(object a) => ((Reason.rsUICtls.BaseControls.Button)a).setButtonOKMedium();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonRisk(object a) => ((Reason.rsUICtls.BaseControls.Button)a).setButtonOKRisk();

        /// <summary>
        /// Width is in pixels; setting it keeps Left fixed, so the control grows or shrinks toward
        /// the right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object a, int c) => ((Control)a).Width = c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object a) => ((Control)a).Width;

        /// <summary>
        /// Left and Top are measured from the parent's client area, not the screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLeft(object a, int c) => ((Control)a).Left = c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(object a) => ((Control)a).Left;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object a) => ((Control)a).Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTop(object a, int c) => ((Control)a).Top = c;

        /// <summary>
        /// ParentForm is null while the control is not placed on a form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentForm(object a) => ((ContainerControl)a).ParentForm;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a, object c, object e, MessageBoxButtons f, MessageBoxDefaultButton k, MessageBoxIcon m, bool o) => Program.lTR62fAxFD(a, c, e, f, k, m, o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunAutomation() => AutomationManager.Y4uPOIke4S();

        /// <summary>
        /// The Graphics object belongs to the current paint event and is invalid once the handler
        /// returns, so it must not be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object a) => ((PaintEventArgs)a).Graphics;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object a) => ((Control)a).Height;

        /// <summary>
        /// DrawLine draws from (e, f) to (k, m) in client pixels with the given Pen. On a 200×40
        /// control, (0, 39) to (200, 39) traces the bottom row, since the last visible row is
        /// Height − 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawLineOn(object a, object c, int e, int f, int k, int m) => ((Graphics)a).DrawLine((Pen)c, e, f, k, m);

        /// <summary>
        /// Width is read again at paint time, so a control resized since layout draws to its
        /// current edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidthForPaint(object a) => ((Control)a).Width;
    }
}
