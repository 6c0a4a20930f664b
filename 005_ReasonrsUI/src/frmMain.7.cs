/*
 * Static forwarding helpers for the main form. Each one casts its loosely typed object arguments
 * to a concrete WinForms, runtime or application type and makes one call, returning that call's
 * result unchanged. None of them keeps state. The work they pass on falls into a few groups:
 * building the form and its tray menu, showing dialogs, reading and writing settings, string and
 * crypto calls, and routing into the browser, scan, subscription and message managers. NoInlining
 * makes the JIT keep every helper as its own call frame. A wrong argument type fails at the cast
 * with InvalidCastException, before the wrapped member runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Drawing;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUICtls;
using Reason.rsUI.Managers;
using Microsoft.Win32.TaskScheduler;
using System.Runtime.InteropServices;
using Task = System.Threading.Tasks.Task;
using Reason.rsUtils;
using Reason.rsEngine.Utilities;
using System.Text;
using static Reason.rsEngine.ProtectionManager;
using System.Data;
using System.ComponentModel;
using System.IO;
using Reason.rsUI.Properties;
using System.Runtime.CompilerServices;

namespace Reason.rsUI
{
    partial class frmMain : frmBase
    {
        #region Helpers

        /// <summary>
        /// Casts to the rsUICtls AnimationManager and calls Clear on it. A manager of any other
        /// type throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearAnimations(object animationManager)
        {
            ((Reason.rsUICtls.AnimationManager)animationManager).Clear();
        }

        /// <summary>
        /// Both arguments must be the rsUICtls types. A manager or animation of another type throws
        /// InvalidCastException before Add runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAnimation(object animationManager, object animation)
        {
            ((Reason.rsUICtls.AnimationManager)animationManager).Add((Reason.rsUICtls.Animation)animation);
        }

        /// <summary>
        /// The three flags are forwarded to Program.ShowPrompt in the same order, and its
        /// DialogResult comes back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowPrompt(object owner, object message, bool option1, bool option2, bool option3)
        {
            return Program.ShowPrompt(owner, message, option1, option2, option3);
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle, such as typeof(T).TypeHandle, back into its Type. The result
        /// can go to SizeOfType or PtrToStructure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Marshal.SizeOf gives the unmanaged size in bytes, which can differ from the managed
        /// size. A struct with an int and a byte under sequential layout gives 8, because of
        /// padding, not 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SizeOfType(Type type)
        {
            return Marshal.SizeOf(type);
        }

        /// <summary>
        /// Marshal.PtrToStructure copies unmanaged memory at the pointer into a new object of the
        /// given type. The memory must hold at least SizeOfType(type) readable bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PtrToStructure(IntPtr pointer, Type type)
        {
            return Marshal.PtrToStructure(pointer, type);
        }

        /// <summary>
        /// The argument must be a string. It is passed to StringCrypt.ds and that result is
        /// returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptString(object value)
        {
            return StringCrypt.ds((string)value);
        }

        /// <summary>
        /// ToLower() without arguments uses the current culture, so results can vary by machine
        /// locale. A null value throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object value)
        {
            return ((string)value).ToLower();
        }

        /// <summary>
        /// Reports only the tray icon's Visible flag; nothing is shown or hidden here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotifyIconVisible(object notifyIcon)
        {
            return ((NotifyIcon)notifyIcon).Visible;
        }

        /// <summary>
        /// Returns whatever the engine Manager reports for notifications. No caching takes place
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShouldShowNotifications()
        {
            return Reason.rsEngine.Manager.shouldShowNotifications();
        }

        /// <summary>
        /// The string overload of StartsWith compares by the current culture. An empty prefix
        /// always gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object value, object prefix)
        {
            return ((string)value).StartsWith((string)prefix);
        }

        /// <summary>
        /// string.Replace compares ordinally and replaces every match. Replacing "a" with "b" in
        /// "banana" gives "bbnbnb". A null oldValue throws ArgumentNullException, and an empty one
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringReplace(object value, object oldValue, object newValue)
        {
            return ((string)value).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// The feature, argument and flag go to Program.LoadUI unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenFeature(Features feature, object argument, bool flag)
        {
            Program.LoadUI(feature, argument, flag);
        }

        /// <summary>
        /// string.Concat treats null parts as empty. Concatenating "a", null and "c" gives "ac".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Both arguments are cast to string before LogManager.logDebugEvent receives them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebugEvent(object source, object message)
        {
            Reason.rsEngine.LogManager.logDebugEvent((string)source, (string)message);
        }

        /// <summary>
        /// Runs the UI-side scan queue check synchronously on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessScanQueue()
        {
            Reason.rsUI.Managers.ScanQueueManager.CheckScanQueue();
        }

        /// <summary>
        /// The setting name is cast to string; the value comes back as a 64-bit integer from
        /// Settings.getSettingInt64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetSettingInt64(object name)
        {
            return Reason.rsEngine.Settings.getSettingInt64((string)name);
        }

        /// <summary>
        /// Passes the flag to Program.RefreshStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshProgramStatus(bool flag)
        {
            Program.RefreshStatus(flag);
        }

        /// <summary>
        /// Delegates shutdown to Program.ExitApplication. Code placed after this call may not run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitApplication()
        {
            Program.ExitApplication();
        }

        /// <summary>
        /// Stores the given time under the fixed setting name "LastMessage". Each call overwrites
        /// the previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastMessageTime(DateTime time)
        {
            Reason.rsEngine.Settings.setSetting("LastMessage", time);
        }

        /// <summary>
        /// Forwards the flag and both arguments to MessageManager.CheckMessages without casting
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckMessages(bool flag, object first, object second)
        {
            Reason.rsUI.Managers.MessageManager.CheckMessages(flag, first, second);
        }

        /// <summary>
        /// Passes the message object to MessageManager.ShowMessage without casting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowManagedMessage(object message, bool flag)
        {
            Reason.rsUI.Managers.MessageManager.ShowMessage(message, flag);
        }

        /// <summary>
        /// Thread.Sleep blocks the calling thread. On the UI thread, the form stops repainting and
        /// stops handling input for that many milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepThread(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Returns the project's ResourceManager. GetResourceObject can then look up named entries
        /// through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResources()
        {
            return Reason.rsUI.Properties.Resources.ResourceManager;
        }

        /// <summary>
        /// All ten arguments reach Program.ShowMessageBox in order. Unlike ShowMessageBox below, no
        /// DialogResult is returned to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowProgramMessageBox(object owner, object text, object caption, object details, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool flag, object tag, int timeout)
        {
            Program.ShowMessageBox(owner, text, caption, details, buttons, defaultButton, icon, flag, tag, timeout);
        }

        /// <summary>
        /// Passes the flag on to EventLogManager.sendQueuedEventLogs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendQueuedEventLogs(bool flag)
        {
            Reason.rsUtils.EventLogManager.sendQueuedEventLogs(flag);
        }

        /// <summary>
        /// The event log must be an EventLogManager.EventLog instance, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendEventLog(object eventLog, bool flag)
        {
            Reason.rsUtils.EventLogManager.sendEventLog((Reason.rsUtils.EventLogManager.EventLog)eventLog, flag);
        }

        /// <summary>
        /// Clipboard.SetText throws ArgumentNullException for null or empty text. It must run on a
        /// thread in single-threaded apartment mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClipboardText(object text, TextDataFormat format)
        {
            Clipboard.SetText((string)text, format);
        }

        /// <summary>
        /// Returns Environment.NewLine, which is "\r\n" on Windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// Shows a standard MessageBox with the given buttons, icon and default button, and returns
        /// the button the user chose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowAlert(Reason.rsUI.Managers.AlertManager.AlertTypes alertType, object message)
        {
            Reason.rsUI.Managers.AlertManager.AddAlert(alertType, message);
        }

        /// <summary>
        /// File.Exists returns false rather than throwing for a null, empty or malformed path, and
        /// also when access is denied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// The protection event, argument and flag go to Program.ProtectionManager_DetectionEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleProtectionEvent(Reason.rsEngine.ProtectionManager.ProtectionEvents protectionEvent, object argument, bool flag)
        {
            Program.ProtectionManager_DetectionEvent(protectionEvent, argument, flag);
        }

        /// <summary>
        /// The nine arguments are forwarded in the same order to BrowserManager.DialogChooseSearchProvider.
        /// The result is meant for ResetBrowser along with the same browser value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Reason.rsUI.Managers.BrowserManager.ResetBrowserProviders GetResetBrowserProviders(object owner, Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers browser, object first, object second, bool flag1, object third, bool flag2, bool flag3, bool flag4)
        {
            return Reason.rsUI.Managers.BrowserManager.DialogChooseSearchProvider(owner, browser, first, second, flag1, third, flag2, flag3, flag4);
        }

        /// <summary>
        /// With no buttons given, the box shows only OK, so the result is DialogResult.OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowSimpleMessageBox(object owner, object text, object caption)
        {
            return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption);
        }

        /// <summary>
        /// Takes the providers result from GetResetBrowserProviders together with a WebBrowsers
        /// value and passes all three to BrowserManager.ResetBrowser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetBrowser(Reason.rsUI.Managers.BrowserManager.ResetBrowserProviders providers, Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers browser, object argument)
        {
            Reason.rsUI.Managers.BrowserManager.ResetBrowser(providers, browser, argument);
        }

        /// <summary>
        /// StringBuilder.AppendLine returns the same builder, so the result can be fed straight
        /// back in to chain lines. Appending "a" and then "b" yields "a\r\nb\r\n".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLine(object builder, object line)
        {
            return ((StringBuilder)builder).AppendLine((string)line);
        }

        /// <summary>
        /// As with ConcatThree, a null part counts as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Returns the engine's WebBrowsers value for the default browser, for use as the browser
        /// argument of the reset helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers GetDefaultWebBrowser()
        {
            return Reason.rsEngine.Utilities.WebBrowserUtils.getDefaultWebBrowser();
        }

        /// <summary>
        /// Also returns a WebBrowsers value, taken from getPrimaryWebBrowser rather than
        /// getDefaultWebBrowser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers GetPrimaryWebBrowser()
        {
            return Reason.rsEngine.Utilities.WebBrowserUtils.getPrimaryWebBrowser();
        }

        /// <summary>
        /// The argument must be exactly a List&lt;string&gt;; other lists or arrays fail at the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// Returns BrowserManager.CheckBrowser's answer for the given argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckBrowser(object argument)
        {
            return Reason.rsUI.Managers.BrowserManager.CheckBrowser(argument);
        }

        /// <summary>
        /// The three flags and the argument go to Program.RunTask in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunProgramTask(bool flag1, bool flag2, bool flag3, object argument)
        {
            Program.RunTask(flag1, flag2, flag3, argument);
        }

        /// <summary>
        /// Calls UncheckyManager.Run synchronously.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunUncheckyManager()
        {
            Reason.rsUI.Managers.UncheckyManager.Run();
        }

        /// <summary>
        /// Reads the code from the rsUtils SubscriptionManager. UpdateSubscriptionStatus and
        /// CheckSubscription instead call a different SubscriptionManager in rsUI.Managers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubscriptionCode()
        {
            return Reason.rsUtils.SubscriptionManager.getSubscriptionCode();
        }

        /// <summary>
        /// Removes the named setting through Settings.deleteSetting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteSetting(object name)
        {
            Reason.rsEngine.Settings.deleteSetting((string)name);
        }

        /// <summary>
        /// Records the status through the rsUI.Managers SubscriptionManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSubscriptionStatus(Reason.rsUtils.SubscriptionManager.SubscriptionStatuses status)
        {
            Reason.rsUI.Managers.SubscriptionManager.SetLastSubscriptionStatus(status);
        }

        /// <summary>
        /// Returns the engine Manager's UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUUID()
        {
            return Reason.rsEngine.Manager.UUID;
        }

        /// <summary>
        /// Encrypts the string deflated first (StringCrypt.e with compress).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringCryptCm(object value)
        {
            return StringCrypt.e((string)value, true);
        }

        /// <summary>
        /// Both the value and the key are cast to string before StringCrypt.esc is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptStringWithKey(object value, object key)
        {
            return StringCrypt.esc((string)value, (string)key);
        }

        /// <summary>
        /// Calls StringCrypt.es with just the value; no key is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptString(object value)
        {
            return StringCrypt.es((string)value);
        }

        /// <summary>
        /// Always calls UpdateSubscription with false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckSubscription()
        {
            Reason.rsUI.Managers.SubscriptionManager.UpdateSubscription(false);
        }

        /// <summary>
        /// Applies to any FileDialog, so both open and save dialogs are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckFileExists(object dialog, bool value)
        {
            ((FileDialog)dialog).CheckFileExists = value;
        }

        /// <summary>
        /// Only an OpenFileDialog passes the cast; a SaveFileDialog throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMultiselect(object dialog, bool value)
        {
            ((OpenFileDialog)dialog).Multiselect = value;
        }

        /// <summary>
        /// Shows any CommonDialog modally over the owner window and returns the user's choice, such
        /// as OK or Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog, object owner)
        {
            return ((CommonDialog)dialog).ShowDialog((IWin32Window)owner);
        }

        /// <summary>
        /// FileName is the first selected file, or an empty string if none was chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        /// <summary>
        /// The path goes to FileScanManager.scanFile with both flags and the scan source, and the
        /// result comes back typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ScanFile(object path, bool flag1, bool flag2, Reason.rsEngine.FileScanManager.ScanFileSources source)
        {
            return Reason.rsEngine.FileScanManager.scanFile((string)path, flag1, flag2, source);
        }

        /// <summary>
        /// The argument must be a FileObject, or the cast throws before
        /// isPositiveDetected_byFileObject runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPositiveDetected(object fileObject, bool flag1, bool flag2)
        {
            return Reason.rsEngine.FileScanManager.isPositiveDetected_byFileObject((Reason.rsEngine.FileObject)fileObject, flag1, flag2);
        }

        /// <summary>
        /// Inverts the load-error flag, so true means configuration loaded without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConfigured()
        {
            return !Reason.rsUI.Managers.ConfigurationManager.isConfigurationLoadErrored;
        }

        /// <summary>
        /// Stores the inverse of the argument. SetConfigured(true) sets isConfigurationLoadErrored
        /// to false, and IsConfigured then returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetConfigured(bool value)
        {
            Reason.rsUI.Managers.ConfigurationManager.isConfigurationLoadErrored = !value;
        }

        /// <summary>
        /// Returns Program.IsFeatureAllowed's result for the owner, argument and feature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFeatureAllowed(object owner, object argument, Features feature)
        {
            return Program.IsFeatureAllowed(owner, argument, feature);
        }

        /// <summary>
        /// ShowDialog with no owner blocks until the form closes and returns its DialogResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        /// <summary>
        /// Layout stays suspended until ResumeLayout is called on the same control; calls nest, so
        /// each suspend needs its own resume.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Works on any component that implements ISupportInitialize, such as a PictureBox, and
        /// needs a matching EndInit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginControlInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Does the same as SuspendControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutOfControl(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Any Control is accepted; SetFormName below does the same work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Padding is the space inside the control's edges that holds its content back from the
        /// border.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        /// <summary>
        /// Accepts any Control, unlike SetPictureBoxTabIndex, which requires a PictureBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        /// <summary>
        /// The handler must be a PaintEventHandler instance. Each call adds one more subscription,
        /// so adding the same handler twice makes it run twice per paint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        /// <summary>
        /// Returns Resources.MainImage; it can be handed to SetPictureBoxImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage()
        {
            return Reason.rsUI.Properties.Resources.MainImage;
        }

        /// <summary>
        /// Casts both arguments, so a non-Image object throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxImage(object pictureBox, object image)
        {
            ((PictureBox)pictureBox).Image = (Image)image;
        }

        /// <summary>
        /// Has the same effect as SetTabIndex, but only a PictureBox passes the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabIndex(object pictureBox, int tabIndex)
        {
            ((PictureBox)pictureBox).TabIndex = tabIndex;
        }

        /// <summary>
        /// With TabStop false, tabbing skips the picture box even though it has a tab index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object pictureBox, bool tabStop)
        {
            ((PictureBox)pictureBox).TabStop = tabStop;
        }

        /// <summary>
        /// The handler must be an EventHandler; a delegate of another type with the same signature
        /// still fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// With AutoSize on, the control grows or shrinks with its content, but not below the
        /// MinimumSize set next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object control, bool autoSize)
        {
            ((Control)control).AutoSize = autoSize;
        }

        /// <summary>
        /// A size of 100 by 0 keeps the width at least 100 and leaves the height unconstrained.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        /// <summary>
        /// Only a Label passes the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, so callers get
        /// null rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// The menu must be a ContextMenuStrip; it appears when the tray icon is right-clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNotifyIconContextMenu(object notifyIcon, object menu)
        {
            ((NotifyIcon)notifyIcon).ContextMenuStrip = (ContextMenuStrip)menu;
        }

        /// <summary>
        /// The handler must be a MouseEventHandler, not a plain EventHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddNotifyIconDoubleClickHandler(object notifyIcon, object handler)
        {
            ((NotifyIcon)notifyIcon).MouseDoubleClick += (MouseEventHandler)handler;
        }

        /// <summary>
        /// Returns Color.White, which can be passed to SetToolStripBackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Sets the strip's background colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        /// <summary>
        /// Item images are drawn at this size. With 16 by 16, larger images are scaled down to 16
        /// by 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageScalingSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        /// <summary>
        /// Returns the live item collection, which AddToolStripItems can append to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// Array covariance lets a ToolStripMenuItem[] pass the ToolStripItem[] cast. Items are
        /// added in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        /// <summary>
        /// ContextMenuStrip derives from ToolStripDropDownMenu, so a tray menu passes this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowImageMargin(object menu, bool show)
        {
            ((ToolStripDropDownMenu)menu).ShowImageMargin = show;
        }

        /// <summary>
        /// The CancelEventHandler can set Cancel to true to keep the menu from opening.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpeningHandler(object dropDown, object handler)
        {
            ((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
        }

        /// <summary>
        /// Names the item. The form itself is named with SetFormName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Sets the item's Size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        /// <summary>
        /// Each call adds another Click subscription on the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Returns the submenu's item collection, which can go to AddToolStripItems to build nested
        /// menus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        /// <summary>
        /// A disabled item is drawn greyed and ignores clicks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        /// <summary>
        /// The handler runs when the pointer enters the control's bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseEnterHandler(object control, object handler)
        {
            ((Control)control).MouseEnter += (EventHandler)handler;
        }

        /// <summary>
        /// Pairs with AddMouseEnterHandler; it runs when the pointer leaves the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave += (EventHandler)handler;
        }

        /// <summary>
        /// Takes a MouseEventHandler, so the handler sees which button was released and where.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseUpHandler(object control, object handler)
        {
            ((Control)control).MouseUp += (MouseEventHandler)handler;
        }

        /// <summary>
        /// Any ContainerControl, including a Form, is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        /// <summary>
        /// ClientSize excludes borders and title bar, so the outer window ends up larger than this
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        /// <summary>
        /// The icon must be an Icon, not a Bitmap; an image from GetResourceImage would fail the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        /// <summary>
        /// False disables the title-bar maximize button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Takes effect only if set before the form is first shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// The FormClosingEventHandler can set Cancel to keep the form open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        /// <summary>
        /// Load fires once, before the form is first displayed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        #endregion
    }
}
