/*
 * Gives the results view a set of static one-line helpers, each taking its inputs as plain object
 * values, casting them to the concrete type and forwarding to exactly one property, method or
 * operator. The groups cover resource images, text building, scan-engine data (files, registry
 * keys, certificates, browser detections, quarantine), control layout and state, painting, and
 * cross-thread calls. No helper keeps state or checks types, so callers must pass the exact type
 * each cast expects. A mismatch throws InvalidCastException, and a null target of an instance call
 * throws NullReferenceException.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Properties;
using static Reason.rsEngine.ScanManager;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUI
{
    /// <summary>
    /// Interface to render the resultsinformation from a ASEP scan
    /// </summary>
    internal partial class ScanResults : UserControl
    {
        #region "Resources Used As Objects"

        /// <summary>
        /// Each resource helper in this region hands back the image or object from the project's
        /// resources as an untyped object, so callers cast it to the type they need.
        /// </summary>
        internal static object GetFirefoxIcon() { return Reason.rsUI.Properties.Resources.icon32_firefox; }

        internal static object GetResourceItem1() { return Reason.rsUI.Properties.Resources.mbBc4CGGeS(); }

        internal static object GetResourceItem2() { return Reason.rsUI.Properties.Resources.QKjckAVmLB(); }

        internal static object GetResourceItem3() { return Reason.rsUI.Properties.Resources.GQNc3ci3WW(); }

        #endregion

        /// <summary>
        /// Returns the same builder after appending, so calls can be chained. A null line appends
        /// only the line terminator, but a null builder throws.
        /// </summary>
        internal static object AppendLine(object builder, object line) { return ((StringBuilder)builder).AppendLine((string)line); }

        internal static object GetASEPNameSingular(object name) { return Reason.rsEngine.ASEP.getASEPDisplayName((string)name); }

        internal static object DisplayPath(object path) { return StringUtils.displayPath((string)path); }

        /// <summary>
        /// The argument must be a FileObject. The helper reads its signer name as it is, with no
        /// fallback for unsigned files.
        /// </summary>
        internal static object GetFileSignerName(object file) { return ((FileObject)file).FileSignerName; }

        /// <summary>
        /// The count helpers below share one pattern: the list must be exactly the named generic
        /// list type, and an empty list gives 0.
        /// </summary>
        internal static int GetFilePathCount(object list) { return ((List<ResourceObjectFilePath>)list).Count; }

        /// <summary>
        /// Advances a non-generic enumerator. It returns false once the sequence is exhausted, and
        /// from then on the current item must not be read.
        /// </summary>
        internal static bool MoveNext(object enumerator) { return ((IEnumerator)enumerator).MoveNext(); }

        internal static int GetDirectoryPathCount(object list) { return ((List<ResourceObjectDirectoryPath>)list).Count; }

        internal static int GetRegistryKeyCount(object list) { return ((List<ResourceObjectRegistryKey>)list).Count; }

        /// <summary>
        /// The argument must be a RegistryKey, not a path string.
        /// </summary>
        internal static object GetRegHiveShort(object key) { return StringUtils.getRegHiveShort((Microsoft.Win32.RegistryKey)key); }

        internal static int GetRegistryValueCount(object list) { return ((List<ResourceObjectRegistryValue>)list).Count; }

        internal static object GetFileNameFromPath(object path) { return FileSystemUtils.getFileNameFromPath((string)path); }

        internal static object GetQuarantineItem(object path, bool flag) { return Reason.rsEngine.Quarantine.getQuarantineItem((string)path, flag); }

        /// <summary>
        /// The manager argument is passed straight to DateUtils.DateToString along with the date
        /// and flag. The result depends entirely on that method.
        /// </summary>
        internal static object QueryResourceManagerByDate(object manager, DateTime date, bool flag) { return DateUtils.DateToString(manager, date, flag); }

        /// <summary>
        /// Uses string.Equals, which compares ordinally, but the call is made on the first value,
        /// so a null first value throws. AreStringsEqual is the null-tolerant alternative.
        /// </summary>
        internal static bool StringEquals(object first, object second) { return ((string)first).Equals((string)second); }

        internal static object GetProgramIcon(object program) { return ((Reason.rsEngine.ProgramsManager.Program)program).ProgramIcon; }

        internal static DateTime GetOSInstallDate() { return SystemUtils.GetOSInstallDate(); }

        /// <summary>
        /// Inclusive comparison. For example, a date equal to the OS install date returns true, and
        /// one a second earlier returns false.
        /// </summary>
        internal static bool IsDateOnOrAfter(DateTime date, DateTime reference) { return date >= reference; }

        internal static int GetStringCount(object list) { return ((List<string>)list).Count; }

        internal static object GetResourceItem4() { return Reason.rsUI.Properties.Resources.tWdrSxcNBL(); }

        /// <summary>
        /// Contains on a string is an ordinal, case-sensitive search. An empty value always returns
        /// true, and a null value throws ArgumentNullException.
        /// </summary>
        internal static bool StringContains(object text, object value) { return ((string)text).Contains((string)value); }

        internal static object GetResourceItem5() { return Reason.rsUI.Properties.Resources.CtvcmC9ZKq(); }

        internal static object GetCertificateIssuer(object certificate) { return ((X509Certificate)certificate).Issuer; }

        internal static object ParseNameProperty(object name) { return CertificateUtils.parseNamePropery((string)name); }

        internal static object GetCertificateSubject(object certificate) { return ((X509Certificate)certificate).Subject; }

        /// <summary>
        /// The expiration date comes back as a string already formatted by X509Certificate in local
        /// time, not as a DateTime.
        /// </summary>
        internal static object GetCertificateExpirationDate(object certificate) { return ((X509Certificate)certificate).GetExpirationDateString(); }

        internal static object GetBrowserName(object browserObject) { return ((ScanDetectionObject.DetectionBrowserObject)browserObject).BrowserName; }

        internal static object GetDisplayObjectType(object browserObject) { return ((ScanDetectionObject.DetectionBrowserObject)browserObject).DisplayObjectType; }

        internal static object GetURLDomain(object browserObject) { return ((ScanDetectionObject.DetectionBrowserObject)browserObject).URLDomain; }

        /// <summary>
        /// string.Concat treats any null piece as empty. For example, ("a", null, "b", "c") yields
        /// "abc" rather than throwing.
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third, object fourth) { return string.Concat((string)first, (string)second, (string)third, (string)fourth); }

        /// <summary>
        /// ToLower uses the current culture, so the result can differ between locales. This matters
        /// when the result is compared ordinally afterwards.
        /// </summary>
        internal static object ToLowerCase(object text) { return ((string)text).ToLower(); }

        internal static object GetResourceItem6() { return Reason.rsUI.Properties.Resources.UqjcYdZLwD(); }

        internal static object GetResourceItem7() { return Reason.rsUI.Properties.Resources.rL5c7mR6pZ(); }

        /// <summary>
        /// Uses the == operator, so two nulls compare equal and a single null returns false, with
        /// no exception, unlike StringEquals.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second) { return (string)first == (string)second; }

        internal static object GetResourceItem8() { return Reason.rsUI.Properties.Resources.UatcsSdmQq(); }

        internal static object ConvertBlackAndWhite(object bitmap) { return GraphicUtils.convertBlackAndWhite((Bitmap)bitmap); }

        /// <summary>
        /// Only the three strings are forwarded to ResourceManager.HTML_WrapWithStyles. The result
        /// is whatever that static method returns.
        /// </summary>
        internal static object QueryResourceManagerByStrings(object manager, object first, object second, object third) { return Managers.ResourceManager.HTML_WrapWithStyles((string)first, (string)second, (string)third); }

        internal static void SetAnchor(object control, AnchorStyles anchor) { ((Control)control).Anchor = anchor; }

        internal static void SetName(object control, object name) { ((Control)control).Name = (string)name; }

        internal static void SetSize(object control, Size size) { ((Control)control).Size = size; }

        internal static void SetTabIndex(object control, int tabIndex) { ((Control)control).TabIndex = tabIndex; }

        /// <summary>
        /// The argument must derive from ButtonBase, such as a Button or CheckBox, not any Control.
        /// </summary>
        internal static void SetUseVisualStyleBackColor(object button, bool value) { ((ButtonBase)button).UseVisualStyleBackColor = value; }

        internal static object GetFont(object control) { return ((Control)control).Font; }

        internal static void SetFont(object control, object font) { ((Control)control).Font = (Font)font; }

        internal static void SetChecked(object checkBox, bool value) { ((CheckBox)checkBox).Checked = value; }

        internal static void SetCheckAlign(object checkBox, ContentAlignment alignment) { ((CheckBox)checkBox).CheckAlign = alignment; }

        internal static Color GetBackColor(object control) { return ((Control)control).BackColor; }

        internal static void SetBackColor(object control, Color color) { ((Control)control).BackColor = color; }

        internal static object GetControls(object control) { return ((Control)control).Controls; }

        /// <summary>
        /// The first argument must be a Control.ControlCollection, typically obtained from
        /// GetControls. Adding a control re-parents it under that collection's owner.
        /// </summary>
        internal static void AddControl(object controls, object control) { ((Control.ControlCollection)controls).Add((Control)control); }

        internal static void SetVisible(object control, bool value) { ((Control)control).Visible = value; }

        internal static void SetEnabled(object control, bool value) { ((Control)control).Enabled = value; }

        /// <summary>
        /// Registers the caption on the given ToolTip for that control. Setting it again replaces
        /// the earlier caption.
        /// </summary>
        internal static void SetToolTip(object toolTip, object control, object caption) { ((ToolTip)toolTip).SetToolTip((Control)control, (string)caption); }

        /// <summary>
        /// Must follow a matching SuspendLayout on the same control. Passing true forces pending
        /// layout to run immediately.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }

        internal static object GetParent(object control) { return ((Control)control).Parent; }

        /// <summary>
        /// The argument must be a ScanResultsSection. The call has no parameters and its effect
        /// lies entirely in that section's method.
        /// </summary>
        internal static void NotifySection(object section) { ((ScanResultsSection)section).GD39Aate3R(); }

        internal static object GetGraphics(object args) { return ((PaintEventArgs)args).Graphics; }

        internal static void SetTextRenderingHint(object graphics, TextRenderingHint hint) { ((Graphics)graphics).TextRenderingHint = hint; }

        internal static int GetWidth(object control) { return ((Control)control).Width; }

        internal static int GetHeight(object control) { return ((Control)control).Height; }

        /// <summary>
        /// Returns the same ControlCollection as GetControls. GetElementCount accepts it because
        /// ControlCollection derives from ArrangedElementCollection.
        /// </summary>
        internal static object GetChildControls(object control) { return ((Control)control).Controls; }

        internal static int GetElementCount(object collection) { return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).Count; }

        internal static int GetTabIndex(object control) { return ((Control)control).TabIndex; }

        /// <summary>
        /// Coordinates are in pixels of the graphics surface, usually the PaintEventArgs graphics
        /// obtained through GetGraphics.
        /// </summary>
        internal static void DrawLine(object graphics, object pen, int x1, int y1, int x2, int y2) { ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2); }

        internal static void SetSmoothingMode(object graphics, SmoothingMode mode) { ((Graphics)graphics).SmoothingMode = mode; }

        internal static void SetPixelOffsetMode(object graphics, PixelOffsetMode mode) { ((Graphics)graphics).PixelOffsetMode = mode; }

        internal static void DrawImage(object graphics, object image, Rectangle bounds) { ((Graphics)graphics).DrawImage((Image)image, bounds); }

        /// <summary>
        /// Asks the given ResourceManager for a font. The object must be a Managers.ResourceManager
        /// instance.
        /// </summary>
        internal static object QueryResourceManager(object manager) { return ((Managers.ResourceManager)manager).GetFont(); }

        internal static void SetAlignment(object format, StringAlignment alignment) { ((StringFormat)format).Alignment = alignment; }

        internal static void SetLineAlignment(object format, StringAlignment alignment) { ((StringFormat)format).LineAlignment = alignment; }

        /// <summary>
        /// Assigning FormatFlags replaces every existing flag on the format rather than adding to
        /// them.
        /// </summary>
        internal static void SetFormatFlags(object format, StringFormatFlags flags) { ((StringFormat)format).FormatFlags = flags; }

        internal static void SetTrimming(object format, StringTrimming trimming) { ((StringFormat)format).Trimming = trimming; }

        /// <summary>
        /// Relies on the implicit widening conversion from Rectangle to RectangleF. For example,
        /// (2, 3, 10, 20) becomes (2.0, 3.0, 10.0, 20.0).
        /// </summary>
        internal static RectangleF ToRectangleF(Rectangle rectangle) { return rectangle; }

        internal static void DrawString(object graphics, object text, object font, object brush, RectangleF layout, object format) { ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, layout, (StringFormat)format); }

        /// <summary>
        /// Builds and returns a rounded path from GraphicUtils, meant to be filled through
        /// FillPath. Disposing the returned GraphicsPath is the caller's task.
        /// </summary>
        internal static object DrawRoundRectangle(Rectangle bounds, int radius, GraphicUtils.Corners corners) { return GraphicUtils.drawRoundRectangle(bounds, radius, corners); }

        internal static void FillPath(object graphics, object brush, object path) { ((Graphics)graphics).FillPath((Brush)brush, (GraphicsPath)path); }

        /// <summary>
        /// Reads the risk percentage stored on the detection object as is, with no clamping.
        /// </summary>
        internal static int GetRiskPercent(object detection) { return ((ScanDetectionObject)detection).RiskPercent; }

        /// <summary>
        /// Refresh invalidates the control and repaints it synchronously, whereas InvalidateControl
        /// only queues a repaint for the next paint cycle.
        /// </summary>
        internal static void RefreshControl(object control) { ((Control)control).Refresh(); }

        internal static int GetControlWidth(object control) { return ((Control)control).Width; }

        internal static void SetLocation(object control, Point location) { ((Control)control).Location = location; }

        internal static void SetHeight(object control, int height) { ((Control)control).Height = height; }

        internal static object GetName(object control) { return ((Control)control).Name; }

        internal static void NotifySectionWithText(object section, object text) { ((ScanResultsSection)section).x2m9r63NHL((string)text); }

        internal static void InvalidateControl(object control) { ((Control)control).Invalidate(); }

        internal static object GetWaitCursor() { return Cursors.WaitCursor; }

        internal static void SetCursor(object control, object cursor) { ((Control)control).Cursor = (Cursor)cursor; }

        /// <summary>
        /// Alpha is always 255. Each component must be between 0 and 255, or Color.FromArgb throws
        /// ArgumentException.
        /// </summary>
        internal static Color ColorFromRgb(int red, int green, int blue) { return Color.FromArgb(red, green, blue); }

        internal static void SetAutoSizeHeightOnly(object label, bool value) { ((HtmlLabel)label).AutoSizeHeightOnly = value; }

        internal static Size GetSize(object control) { return ((Control)control).Size; }

        /// <summary>
        /// In WinForms a zero width or height in MaximumSize means that dimension is unbounded.
        /// </summary>
        internal static void SetMaximumSize(object control, Size size) { ((Control)control).MaximumSize = size; }

        internal static void SetMinimumSize(object control, Size size) { ((Control)control).MinimumSize = size; }

        internal static void SetIsSelectionEnabled(object label, bool value) { ((HtmlLabel)label).IsSelectionEnabled = value; }

        internal static void SetIsContextMenuEnabled(object label, bool value) { ((HtmlLabel)label).IsContextMenuEnabled = value; }

        internal static object GetDefaultCursor() { return Cursors.Default; }

        internal static void SetText(object control, object text) { ((Control)control).Text = (string)text; }

        internal static int GetControlHeight(object control) { return ((Control)control).Height; }

        /// <summary>
        /// Like NotifySectionWithText, this forwards the text to a ScanResultsSection, and its
        /// effect is set by that method.
        /// </summary>
        internal static void UpdateSectionWithText(object section, object text) { ((ScanResultsSection)section).xOE9UZ9Txl((string)text); }

        /// <summary>
        /// Pair this with InvokeOnControl. When it returns true, the caller is on a thread other
        /// than the control's UI thread and must marshal the work.
        /// </summary>
        internal static bool IsInvokeRequired(object control) { return ((Control)control).InvokeRequired; }

        /// <summary>
        /// Control.Invoke runs the delegate on the control's UI thread and blocks until it
        /// finishes, returning the delegate's return value, or null for a void delegate. The
        /// delegate must take no arguments.
        /// </summary>
        internal static object InvokeOnControl(object control, object method) { return ((Control)control).Invoke((Delegate)method); }

        internal static void HideControl(object control) { ((Control)control).Hide(); }

        internal static bool IsEnabled(object control) { return ((Control)control).Enabled; }

        internal static bool IsChecked(object checkBox) { return ((CheckBox)checkBox).Checked; }

        /// <summary>
        /// The argument must be the HtmlRenderer link-clicked event args. The link value is
        /// returned without any validation.
        /// </summary>
        internal static object GetLink(object args) { return ((HtmlLinkClickedEventArgs)args).Link; }

        /// <summary>
        /// StartsWith with a single string argument compares using the current culture, and an
        /// empty value always returns true.
        /// </summary>
        internal static bool StringStartsWith(object text, object value) { return ((string)text).StartsWith((string)value); }
    }
}
