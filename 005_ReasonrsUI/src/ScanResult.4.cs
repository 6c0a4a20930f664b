/*
 * Static helpers for ScanResult that take loosely typed object arguments, cast each one to the
 * concrete type it needs, and forward it to engine utilities, Program methods or WinForms
 * properties. The helpers share no state and need no call order. A wrongly typed argument throws
 * InvalidCastException at the cast.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI
{
    internal partial class ScanResult : UserControl
    {
        /// <summary>
        /// The link is cast to string and the block flag is passed through unchanged, so
        /// executeProcessWebBrowser alone decides whether the call blocks.
        /// </summary>
        internal static void OpenWebBrowser(object link, bool block)
        {
            ProcessesUtils.executeProcessWebBrowser((string)link, block);
        }

        /// <summary>
        /// A null command throws NullReferenceException, while a null fixItCommand just gives
        /// false. For example, "Fix" against "fix" with OrdinalIgnoreCase gives true, but with
        /// Ordinal gives false.
        /// </summary>
        internal static bool StringEquals(object command, object fixItCommand, StringComparison comparison)
        {
            return ((string)command).Equals((string)fixItCommand, comparison);
        }

        /// <summary>
        /// Replace returns a new string and leaves str unchanged. An empty oldValue throws
        /// ArgumentException, and a null newValue removes each match, so "a-b-c" with "-" becomes
        /// "abc".
        /// </summary>
        internal static object StringReplace(object str, object oldValue, object newValue)
        {
            return ((string)str).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// The result is null for a control that has no parent.
        /// </summary>
        internal static object GetParent(object c)
        {
            return ((Control)c).Parent;
        }

        internal static void UpdateScanResult(object sr, object _sro, bool u)
        {
            ((ScanResults)sr).UpdateScanResult((ScanDetectionObject)_sro, u);
        }

        internal static bool ExecuteProcess(object filename, object arguments, ProcessWindowStyle style)
        {
            return ProcessesUtils.executeProcess((string)filename, (string)arguments, style);
        }

        /// <summary>
        /// Casting to ContainerControl rather than Control means a plain control throws, and
        /// ParentForm is null when the container is not on a form.
        /// </summary>
        internal static object GetParentForm(object p)
        {
            return ((ContainerControl)p).ParentForm;
        }

        internal static object GetBasicText(object obj)
        {
            return ((ScanDetectionObject)obj).ToStringBasic();
        }

        /// <summary>
        /// The trailing argument is always false here; Program.ShowMessageBox defines what it
        /// controls.
        /// </summary>
        internal static DialogResult ShowMessageBox(object a, object f, object i, MessageBoxButtons o, MessageBoxDefaultButton r, MessageBoxIcon s)
        {
            return Program.ShowMessageBox((string)a, (string)f, (string)i, o, r, s, false);
        }

        internal static void AddExclusion(object _excl)
        {
            Exclusions.addExclusion((Exclusions.Exclusion)_excl);
        }

        /// <summary>
        /// The status is passed through uncast, so Program.SetStatus decides which types it
        /// accepts.
        /// </summary>
        internal static void SetStatus(object status, int i)
        {
            Program.SetStatus(status, i);
        }

        internal static void ExecuteCommand(object s, object command, bool u)
        {
            ((ScanResults)s).ExecuteCommand((string)command, u);
        }

        internal static object GetFileSha1(object file)
        {
            return FileSystemUtils.fileSHA1((string)file);
        }

        internal static void AddQueuedEventLog(object _evlg)
        {
            Reason.rsUtils.EventLogManager.addQueuedEventLog((Reason.rsUtils.EventLogManager.EventLog)_evlg);
        }

        internal static object GetStatusText(object status)
        {
            return Program.GetStatusText(status);
        }

        internal static object GetProgramHash(object _prog)
        {
            return ((Reason.rsEngine.ProgramsManager.Program)_prog).ProgramHash;
        }

        /// <summary>
        /// These Program wrappers pass their arguments through uncast and return whatever Program
        /// returns.
        /// </summary>
        internal static object Resolve(object a, object i, object h)
        {
            return Program.Resolve(a, i, h);
        }

        internal static object ParseArguments(object args)
        {
            return Program.ParseArguments(args);
        }

        internal static object LoadSettings(object settings)
        {
            return Program.LoadSettings(settings);
        }

        internal static object GetFlags(object bFlags)
        {
            return Program.GetFlags(bFlags);
        }

        internal static object GetLanguage(object language)
        {
            return Program.GetLanguage(language);
        }

        /// <summary>
        /// Like SetAutoScaleMode below, this requires a ContainerControl, not just any Control.
        /// </summary>
        internal static void SetAutoScaleDimensions(object o, SizeF s)
        {
            ((ContainerControl)o).AutoScaleDimensions = s;
        }

        internal static void SetAutoScaleMode(object o, AutoScaleMode s)
        {
            ((ContainerControl)o).AutoScaleMode = s;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// The three setters below accept any Control.
        /// </summary>
        internal static void SetMargin(object o, Padding s)
        {
            ((Control)o).Margin = s;
        }

        internal static void SetName(object o, object s)
        {
            ((Control)o).Name = (string)s;
        }

        internal static void SetSize(object o, Size s)
        {
            ((Control)o).Size = s;
        }
    };
}
