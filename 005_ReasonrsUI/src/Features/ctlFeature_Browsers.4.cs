/*
 * Holds a nested type that pairs a browser category with scan data, plus static helpers that each
 * do one WinForms step on the control passed in: a property assignment, an event subscription, a
 * resource lookup or a layout call. Every helper is marked NoInlining, so the JIT keeps each one
 * as a separate call instead of folding it into its caller. The helpers keep no state of their
 * own. The caller has to make these calls in the right order, for example resuming layout only
 * after setting the properties.
 */
using Reason.rsUI.Properties;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer;
using Microsoft.Win32.TaskScheduler;
using System.Security.Principal;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        #region declarations
        /// <summary>
        /// Tags a scanned item with its category so later code can tell how to read the untyped
        /// payload.
        /// </summary>
        internal class BrowserObject
        {
            /// <summary>
            /// Four categories are defined. Code that reads BrowserObjectData has to branch on
            /// these values to know what type to cast the payload to.
            /// </summary>
            internal enum BrowserObjectTypes
            {
                HomePages,
                SearchPages,
                NewTabs,
                Addons,
            }

            internal BrowserObjectTypes BrowserObjectType;
            /// <summary>
            /// Typed as object, so any value, including null, is accepted without checks. The
            /// reference is stored as given and is not validated.
            /// </summary>
            internal object BrowserObjectData;

            /// <summary>
            /// The constructor only assigns the two fields. Each BrowserObject is meant to be
            /// filled once, at creation.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal BrowserObject(BrowserObjectTypes Type, object ScanData)
            {
                BrowserObjectType = Type;
                BrowserObjectData = ScanData;
            }
        }
        #endregion

        #region ctor_load
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddPaintHandler(Control control, PaintEventHandler handler)
        {
            control.Paint += handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetAutoSize(Control control, bool value)
        {
            control.AutoSize = value;
        }

        /// <summary>
        /// The stylesheet is CSS text that the HtmlRenderer label applies under the markup it
        /// renders, so it should be set before the label's text is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetBaseStylesheet(HtmlLabel label, string stylesheet)
        {
            label.BaseStylesheet = stylesheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetContextMenuEnabled(HtmlLabel label, bool value)
        {
            label.IsContextMenuEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetSelectionEnabled(HtmlLabel label, bool value)
        {
            label.IsSelectionEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetTabIndex(PictureBox pictureBox, int value)
        {
            pictureBox.TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetTabStop(PictureBox pictureBox, bool value)
        {
            pictureBox.TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddClickHandler(Control control, EventHandler handler)
        {
            control.Click += handler;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has the given name, so callers
        /// should check the result before casting it to an Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetResourceObject(System.Resources.ResourceManager resources, string name)
        {
            return resources.GetObject(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetImage(PictureBox pictureBox, Image image)
        {
            pictureBox.Image = image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetMargin(Control control, Padding margin)
        {
            control.Margin = margin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetBackgroundImage(Control control, Image image)
        {
            control.BackgroundImage = image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetBackgroundImageLayout(Control control, ImageLayout layout)
        {
            control.BackgroundImageLayout = layout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Cursor GetDefaultCursor()
        {
            return Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCursor(Control control, Cursor cursor)
        {
            control.Cursor = cursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Color GetControlTextColor()
        {
            return SystemColors.ControlText;
        }

        /// <summary>
        /// Returns the resource accessor's value typed as object, so callers must cast it before
        /// assigning it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetResourceImage()
        {
            return Resources.Xn9SFyPY0w();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetAutoScaleMode(ContainerControl container, AutoScaleMode mode)
        {
            container.AutoScaleMode = mode;
        }

        /// <summary>
        /// The ControlCollection comes back typed as object, so callers cast it before they add
        /// child controls to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetControls(Control control)
        {
            return control.Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetName(Control control, string name)
        {
            control.Name = name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetSize(Control control, Size size)
        {
            control.Size = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddLoadHandler(UserControl userControl, EventHandler handler)
        {
            userControl.Load += handler;
        }

        /// <summary>
        /// ResumeLayout must match an earlier SuspendLayout on the same control. Passing true runs
        /// any pending layout at once, while false leaves it to the next layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ResumeControlLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        /// <summary>
        /// EndInit closes an ISupportInitialize batch, so properties set since BeginInit take
        /// effect together here rather than one by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void EndInitialization(ISupportInitialize component)
        {
            component.EndInit();
        }

        /// <summary>
        /// Forces an immediate layout pass, which applies any layout that was deferred by an
        /// earlier ResumeLayout(false).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void PerformControlLayout(Control control)
        {
            control.PerformLayout();
        }

        /// <summary>
        /// Does the same ResumeLayout call as ResumeControlLayout. It is kept as its own method so
        /// containers can be resumed through a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ResumeContainerLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }
        #endregion // ctor_load
    }
}
