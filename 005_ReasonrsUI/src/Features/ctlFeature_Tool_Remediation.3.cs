/*
 * Gives the remediation feature control one static helper for each operation it performs. Each
 * helper takes its target as object, casts it to the expected WinForms or engine type, and then
 * does one thing: sets a property, adds an event handler, makes a call or looks up a value. The
 * helpers cover control layout and styling, resource lookups, checks and default-page or search
 * queries for four browsers, message boxes, cursors, logging, thread-pool work and disposal. None
 * keeps state, so a wrong argument type only shows up at run time as an InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Tool_Remediation : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect this has comes entirely from the
        /// single static call inside it.
        /// </summary>
        internal static void InvokeRuntimeHelper()
        {
            Abv9LVGLme6DnuTi2C.QG1JNMDDCVMQeEY2Tq.WlXXe3DzJd6xq();
        }
        /// <summary>
        /// Casts to this control's own type rather than Control because DoubleBuffered and
        /// ResizeRedraw are protected, so they are reachable only through an instance of the
        /// derived class from code inside it.
        /// </summary>
        internal static void SetDoubleBuffered(object a, bool f)
        {
            ((ctlFeature_Tool_Remediation)a).DoubleBuffered = f;
        }
        internal static void SetResizeRedraw(object a, bool f)
        {
            ((ctlFeature_Tool_Remediation)a).ResizeRedraw = f;
        }
        /// <summary>
        /// The value comes back untyped, and callers must cast it to whatever the receiving helper
        /// expects. GetResourceItem2 and GetResourceItem3 follow the same pattern.
        /// </summary>
        internal static object GetResourceItem1(object a)
        {
            return ((ResourceManager)a).Oi9AsyhU3a();
        }
        /// <summary>
        /// The second argument must be a Font or null, since any other type fails at the cast.
        /// Setting a WinForms Font to null makes the control inherit its parent's font again.
        /// </summary>
        internal static void SetFont(object a, object f)
        {
            ((Control)a).Font = (System.Drawing.Font)f;
        }
        internal static void SetForeColor(object a, System.Drawing.Color f)
        {
            ((Control)a).ForeColor = f;
        }
        internal static object GetResourceItem2(object a)
        {
            return ((ResourceManager)a).Ak4AL2rDuR();
        }
        internal static object GetResourceItem3(object a)
        {
            return ((ResourceManager)a).TPgAkv8C8Z();
        }
        /// <summary>
        /// Only a string or null is accepted for the text, and any other object throws at the cast.
        /// </summary>
        internal static void SetText(object a, object f)
        {
            ((Control)a).Text = (string)f;
        }
        internal static void SetButtonOK(object a)
        {
            ((Reason.rsUICtls.Button)a).setButtonOK();
        }
        internal static void SetEnabled(object a, bool f)
        {
            ((Control)a).Enabled = f;
        }
        internal static void SetBackColor(object a, System.Drawing.Color f)
        {
            ((Control)a).BackColor = f;
        }
        /// <summary>
        /// ToolTip.SetToolTip links the text to that control inside this ToolTip, so calling it
        /// again for the same control replaces the earlier text.
        /// </summary>
        internal static void SetToolTip(object a, object f, object i)
        {
            ((ToolTip)a).SetToolTip((Control)f, (string)i);
        }
        internal static bool IsInternetExplorerInstalled()
        {
            return WebBrowserUtils.InternetExplorer.isInstalledInternetExplorer();
        }
        internal static void SetVisible(object a, bool f)
        {
            ((Control)a).Visible = f;
        }
        /// <summary>
        /// Works only on a List&lt;string&gt;. A null list throws NullReferenceException when Count
        /// is read.
        /// </summary>
        internal static int GetStringListCount(object a)
        {
            return ((List<string>)a).Count;
        }
        internal static object GetText(object a)
        {
            return ((Control)a).Text;
        }
        /// <summary>
        /// string.Replace substitutes every occurrence, not just the first. It throws when the
        /// search string is null or empty, while a null replacement simply deletes each match.
        /// </summary>
        internal static object ReplaceText(object a, object f, object i)
        {
            return ((string)a).Replace((string)f, (string)i);
        }
        /// <summary>
        /// Hands the string, the integer and the second string to StringUtils.TrimString unchanged
        /// and returns its result untyped.
        /// </summary>
        internal static object TrimText(object a, int f, object i)
        {
            return StringUtils.TrimString((string)a, f, (string)i);
        }
        /// <summary>
        /// string.Concat treats null arguments as empty strings. For example, Concat4("a", null,
        /// "b", "c") yields "abc" instead of throwing.
        /// </summary>
        internal static object Concat4(object a, object f, object i, object o)
        {
            return string.Concat((string)a, (string)f, (string)i, (string)o);
        }
        internal static object GetInternetExplorerSearchScope()
        {
            return WebBrowserUtils.InternetExplorer.getDefaultSearchScope();
        }
        /// <summary>
        /// Reading Length of a null string throws NullReferenceException, so callers need a
        /// non-null value here.
        /// </summary>
        internal static int GetTextLength(object a)
        {
            return ((string)a).Length;
        }
        /// <summary>
        /// The last argument is cast to Exception, and a null there passes through as null. The
        /// first four arguments must each be strings or null.
        /// </summary>
        internal static void LogError(object a, object f, object i, object o, object r)
        {
            LogManager.logError((string)a, (string)f, (string)i, (string)o, (Exception)r);
        }
        internal static bool IsFirefoxInstalled()
        {
            return WebBrowserUtils.Firefox.isInstalledMozillaFirefox();
        }
        internal static object GetFirefoxHomePage()
        {
            return WebBrowserUtils.Firefox.getHomePageURL();
        }
        internal static object GetFirefoxSearchPlugin()
        {
            return WebBrowserUtils.Firefox.getDefaultSearchPluginName();
        }
        internal static bool IsChromeInstalled()
        {
            return WebBrowserUtils.Chrome.isInstalledGoogleChrome();
        }
        /// <summary>
        /// Counts Chrome search providers, and only a List of that exact element type survives the
        /// cast.
        /// </summary>
        internal static int GetSearchProviderCount(object a)
        {
            return ((List<WebBrowserUtils.Chrome.SearchProvider>)a).Count;
        }
        internal static bool IsEdgeInstalled()
        {
            return WebBrowserUtils.MicrosoftEdge.isInstalledMicrosoftEdge();
        }
        /// <summary>
        /// string.Equals is an ordinal, case-sensitive comparison, so "Bing" and "bing" differ. A
        /// null first argument throws, while a null second argument just gives false.
        /// </summary>
        internal static bool TextEquals(object a, object f)
        {
            return ((string)a).Equals((string)f);
        }
        internal static object GetEdgeSearchScope()
        {
            return WebBrowserUtils.MicrosoftEdge.getDefaultSearchScope();
        }
        internal static bool ReturnTrue()
        {
            return true;
        }
        internal static bool ReturnFalse()
        {
            return false;
        }
        /// <summary>
        /// Two disposal paths exist: through the IDisposable interface and through Component. The
        /// object passed must implement or derive from the matching type.
        /// </summary>
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }
        internal static void DisposeComponent(object a)
        {
            ((Component)a).Dispose();
        }
        /// <summary>
        /// Goes through DisposeBase because Dispose(bool) is protected on the base class and cannot
        /// be called from a static method on another reference. It must be called on an instance of
        /// this control.
        /// </summary>
        internal static void DisposeContainer(object a, bool f)
        {
            ((ctlFeature_Tool_Remediation)a).DisposeBase(f);
        }
        private void DisposeBase(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns the ControlCollection typed as object, which is what AddControl expects as its
        /// first argument.
        /// </summary>
        internal static object GetControls(object a)
        {
            return ((Control)a).Controls;
        }
        internal static void AddControl(object a, object f)
        {
            ((Control.ControlCollection)a).Add((Control)f);
        }
        /// <summary>
        /// Links the custom scroll bar to the flow panel it should scroll, and both arguments must
        /// be of those engine control types.
        /// </summary>
        internal static void AssignScrollContainer(object a, object f)
        {
            ((Reason.rsUICtls.VScrollBar)a).assignContainer((Reason.rsUICtls.FlowLayoutPanel)f);
        }
        internal static bool IsChecked(object a)
        {
            return ((CheckBox)a).Checked;
        }
        internal static bool IsEnabled(object a)
        {
            return ((Control)a).Enabled;
        }
        /// <summary>
        /// ParentForm is null while the control is not hosted on a form, so callers must allow for
        /// a null result.
        /// </summary>
        internal static object GetParentForm(object a)
        {
            return ((ContainerControl)a).ParentForm;
        }
        internal static object Concat3(object a, object f, object i)
        {
            return string.Concat((string)a, (string)f, (string)i);
        }
        /// <summary>
        /// Passes all six message-box arguments unchanged and returns the DialogResult produced by
        /// that call.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowMessage(object a, object f, object i, MessageBoxButtons o, MessageBoxDefaultButton r, MessageBoxIcon s)
        {
            return Program.sDZHTYa6d3(a, f, i, o, r, s);
        }
        /// <summary>
        /// Application.DoEvents handles all queued window messages on the calling thread before
        /// returning. Other event handlers, including clicks on this control, can therefore run
        /// during this call.
        /// </summary>
        internal static void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }
        internal static object GetWaitCursor()
        {
            return System.Windows.Forms.Cursors.WaitCursor;
        }
        internal static void SetCursor(object a, object f)
        {
            ((Control)a).Cursor = (System.Windows.Forms.Cursor)f;
        }
        /// <summary>
        /// The main form must be a frmMain, and the two string arguments must be strings or null.
        /// </summary>
        internal static void UpdateMainForm(object a, bool f, object i, object o)
        {
            ((frmMain)a).SEnjbTXBNr(f, (string)i, (string)o);
        }
        /// <summary>
        /// ThreadPool.QueueUserWorkItem runs the callback on a pool thread, so that callback must
        /// not touch controls directly, since WinForms controls belong to the UI thread. The result
        /// is true when the item was queued.
        /// </summary>
        internal static bool QueueWork(object a)
        {
            return ThreadPool.QueueUserWorkItem((WaitCallback)a);
        }
        internal static object GetResourceImage1()
        {
            return Reason.rsUI.Properties.Resources.K65cBFGAA6();
        }
        internal static void SetImage(object a, object f)
        {
            ((PictureBox)a).Image = (System.Drawing.Image)f;
        }
        internal static object GetResourceImage2()
        {
            return Reason.rsUI.Properties.Resources.YLAcw9gmN4();
        }
        /// <summary>
        /// SuspendLayout calls nest and must be matched by ResumeControlLayout or
        /// ResumeChildLayout. Layout stays suspended until the count returns to zero.
        /// </summary>
        internal static void SuspendControlLayout(object a)
        {
            ((Control)a).SuspendLayout();
        }
        /// <summary>
        /// BeginInit must be paired with EndInitialization on the same component, or that component
        /// stays in its initializing state.
        /// </summary>
        internal static void BeginInitialization(object a)
        {
            ((ISupportInitialize)a).BeginInit();
        }
        internal static void SuspendPanelLayout(object a)
        {
            ((Control)a).SuspendLayout();
        }
        /// <summary>
        /// AutoScroll shows scroll bars when child controls extend past the visible client area.
        /// </summary>
        internal static void SetAutoScroll(object a, bool f)
        {
            ((ScrollableControl)a).AutoScroll = f;
        }
        internal static object GetChildControls(object a)
        {
            return ((Control)a).Controls;
        }
        internal static void SetDock(object a, System.Windows.Forms.DockStyle f)
        {
            ((Control)a).Dock = f;
        }
        /// <summary>
        /// FlowDirection and WrapContents together decide how the flow panel stacks its children.
        /// For example, TopDown with wrapping off gives a single column.
        /// </summary>
        internal static void SetFlowDirection(object a, System.Windows.Forms.FlowDirection f)
        {
            ((System.Windows.Forms.FlowLayoutPanel)a).FlowDirection = f;
        }
        internal static void SetLocation(object a, System.Drawing.Point f)
        {
            ((Control)a).Location = f;
        }
        internal static void SetMargin(object a, System.Windows.Forms.Padding f)
        {
            ((Control)a).Margin = f;
        }
        internal static void SetControlName(object a, object f)
        {
            ((Control)a).Name = (string)f;
        }
        internal static void SetControlSize(object a, System.Drawing.Size f)
        {
            ((Control)a).Size = f;
        }
        internal static void SetTabIndex(object a, int f)
        {
            ((Control)a).TabIndex = f;
        }
        internal static void SetWrapContents(object a, bool f)
        {
            ((System.Windows.Forms.FlowLayoutPanel)a).WrapContents = f;
        }
        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }
        internal static void SetPadding(object a, System.Windows.Forms.Padding f)
        {
            ((Control)a).Padding = f;
        }
        internal static void SetAutoEllipsis(object a, bool f)
        {
            ((System.Windows.Forms.Label)a).AutoEllipsis = f;
        }
        internal static void SetAutoSize(object a, bool f)
        {
            ((Control)a).AutoSize = f;
        }
        internal static void SetTextAlign(object a, System.Drawing.ContentAlignment f)
        {
            ((System.Windows.Forms.Label)a).TextAlign = f;
        }
        /// <summary>
        /// Color.FromArgb with three components always yields a fully opaque color. Each component
        /// must lie from 0 to 255 or ArgumentException is thrown; for example, (255, 255, 255)
        /// matches white's components.
        /// </summary>
        internal static System.Drawing.Color ColorFromRgb(int a, int f, int i)
        {
            return System.Drawing.Color.FromArgb(a, f, i);
        }
        internal static void SetUseVisualStyleBackColor(object a, bool f)
        {
            ((ButtonBase)a).UseVisualStyleBackColor = f;
        }
        /// <summary>
        /// Each handler helper adds a handler with += and never replaces one, so subscribing the
        /// same delegate twice makes it run twice per event.
        /// </summary>
        internal static void AddCheckedChangedHandler(object a, object f)
        {
            ((CheckBox)a).CheckedChanged += (EventHandler)f;
        }
        internal static void SetAnchor(object a, System.Windows.Forms.AnchorStyles f)
        {
            ((Control)a).Anchor = f;
        }
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }
        internal static void AddClickHandler(object a, object f)
        {
            ((Control)a).Click += (EventHandler)f;
        }
        internal static object GetHelpCursor()
        {
            return System.Windows.Forms.Cursors.Help;
        }
        /// <summary>
        /// TabIndex and TabStop here require a PictureBox, even though TabIndex exists on every
        /// Control.
        /// </summary>
        internal static void SetPictureTabIndex(object a, int f)
        {
            ((PictureBox)a).TabIndex = f;
        }
        internal static void SetTabStop(object a, bool f)
        {
            ((PictureBox)a).TabStop = f;
        }
        internal static void AddMouseDownHandler(object a, object f)
        {
            ((Control)a).MouseDown += (MouseEventHandler)f;
        }
        internal static void AddMouseEnterHandler(object a, object f)
        {
            ((Control)a).MouseEnter += (EventHandler)f;
        }
        internal static void AddMouseLeaveHandler(object a, object f)
        {
            ((Control)a).MouseLeave += (EventHandler)f;
        }
        /// <summary>
        /// AutoScaleMode decides whether the control rescales its children by font or by DPI when
        /// the environment differs from design time.
        /// </summary>
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode f)
        {
            ((ContainerControl)a).AutoScaleMode = f;
        }
        internal static void SetPanelName(object a, object f)
        {
            ((Control)a).Name = (string)f;
        }
        internal static void SetPanelSize(object a, System.Drawing.Size f)
        {
            ((Control)a).Size = f;
        }
        /// <summary>
        /// The Load handler fires once, before the user control is first shown.
        /// </summary>
        internal static void AddLoadHandler(object a, object f)
        {
            ((UserControl)a).Load += (EventHandler)f;
        }
        /// <summary>
        /// Passing true to ResumeLayout runs any pending layout at once, while false defers it
        /// until the next layout request.
        /// </summary>
        internal static void ResumeControlLayout(object a, bool f)
        {
            ((Control)a).ResumeLayout(f);
        }
        internal static void PerformControlLayout(object a)
        {
            ((Control)a).PerformLayout();
        }
        /// <summary>
        /// Closes a matching BeginInitialization and lets the component apply the settings made
        /// while it was initializing.
        /// </summary>
        internal static void EndInitialization(object a)
        {
            ((ISupportInitialize)a).EndInit();
        }
        internal static void ResumeChildLayout(object a, bool f)
        {
            ((Control)a).ResumeLayout(f);
        }
        private sealed partial class RemediationSelection
        {
            /// <summary>
            /// The constructor makes two calls, the second receiving the new instance. Until other
            /// code assigns them, every flag below is false and owner is null.
            /// </summary>
            public RemediationSelection()
            {
                e621SMXx0QT3pvH7nxk9();
                qlcvUxXxDmsspevOSh06(this);
            }

            /// <summary>
            /// Eighteen public boolean options follow, each defaulting to false. The code that
            /// reads them decides what each one triggers.
            /// </summary>
            public bool InternetResetWinsock;

            public bool InternetResetProxies;

            public bool InternetResetNameServers;

            public bool RestrictionsGroupPolicies;

            public bool RestrictionsUserPolicies;

            public bool WindowsCommands;

            public bool WindowsStartups;

            public bool WindowsExplorer;

            public bool WindowsSFP;

            /// <summary>
            /// The IE, Firefox, Chrome and Edge flags pair with the browser checks and queries
            /// above, one or more flags for each browser.
            /// </summary>
            public bool IEPages;

            public bool IESearch;

            public bool IEPolicies;

            public bool FirefoxHome;

            public bool FirefoxSearch;

            public bool ChromeHome;

            public bool ChromeSearch;

            public bool EdgeHome;

            public bool EdgeSearch;

            /// <summary>
            /// Reference back to the control this selection belongs to, left null until some code
            /// sets it.
            /// </summary>
            public ctlFeature_Tool_Remediation owner;
        }
    }
}
