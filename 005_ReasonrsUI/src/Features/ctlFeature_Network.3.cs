/*
 * Gathers the network feature control's low-level calls into internal static helpers that take and
 * return plain object values, cast each argument to the concrete type it needs and forward to one
 * framework or project call. Callers in the partial class pass controls, network interfaces, paths
 * and delegates through these helpers, so a wrong runtime type shows up here as an
 * InvalidCastException and a null target as a NullReferenceException. Several helpers only work in
 * pairs or sequences: suspend and resume layout, begin and end initialisation, enter and exit
 * monitor, and the enumerator trio. UI members must be reached on the control's thread, which the
 * Invoke, BeginInvoke and InvokeRequired helpers provide.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUI.Network;
using Reason.rsUI.Properties;
using Reason.rsUICtls.BaseControls;
using Panel = Reason.rsUICtls.BaseControls.Panel;
using FlowLayoutPanel = Reason.rsUICtls.BaseControls.FlowLayoutPanel;
using PictureBox = Reason.rsUICtls.BaseControls.PictureBox;

namespace Reason.rsUI.Features
{
  public partial class ctlFeature_Network : UserControl
  {
    internal static long GetAddressValue(object address)
    {
      return ((System.Net.IPAddress)address).Address;
    }

    /// <summary>
    /// Control.Invoke blocks the calling thread until the UI thread has run the delegate, then
    /// returns the delegate's return value, or null for a void delegate; it throws if the control's
    /// handle has not been created yet.
    /// </summary>
    internal static object InvokeOnControl(object control, object method)
    {
      return ((Control)control).Invoke((Delegate)method);
    }

    /// <summary>
    /// Reads the description through the project's NetworkInterface wrapper and its
    /// NetworkInterfaceBase, whereas GetOperationalStatus, GetInterfaceType and GetInterfaceName
    /// expect the System.Net.NetworkInformation type itself; passing the other kind fails the cast.
    /// </summary>
    internal static object GetInterfaceDescription(object networkInterface)
    {
      return ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkInterfaceBase.Description;
    }

    internal static object GetCurrentDirectory()
    {
      return Manager.CurrentDirectory;
    }

    /// <summary>
    /// Path.Combine returns the second part alone when it is rooted, so combining a directory with
    /// an absolute path discards the directory.
    /// </summary>
    internal static object CombinePath(object first, object second)
    {
      return Path.Combine((string)first, (string)second);
    }

    /// <summary>
    /// File.Exists returns false rather than throwing for a null, empty or malformed path and when
    /// the caller lacks permission to read it.
    /// </summary>
    internal static bool FileExists(object path)
    {
      return File.Exists((string)path);
    }

    internal static void DownloadFile(object url, object path, int timeout)
    {
      NetUtils.downloadFile((string)url, (string)path, timeout);
    }

    internal static void SetMargin(object control, Padding margin)
    {
      ((Control)control).Margin = margin;
    }

    internal static bool IsControlDisposed(object control)
    {
      return ((Control)control).IsDisposed;
    }

    /// <summary>
    /// Unlike InvokeOnControl, BeginInvoke only queues the delegate on the UI thread and returns an
    /// IAsyncResult at once without waiting for it to run.
    /// </summary>
    internal static object BeginInvokeOnControl(object control, object method)
    {
      return ((Control)control).BeginInvoke((Delegate)method);
    }

    /// <summary>
    /// Each call adds another subscription, so registering the same handler twice makes it run
    /// twice per event. The object must already be of the exact event delegate type, because a
    /// delegate cast does not convert between delegate types; the same holds for the other
    /// Add…Handler helpers.
    /// </summary>
    internal static void AddScanStartHandler(object networkInterface, object handler)
    {
      ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkInterfaceScanStartEvent += (Reason.rsUI.Network.NetworkInterface.NetworkInterfaceScanStartHandler)handler;
    }

    internal static void AddScanEndHandler(object networkInterface, object handler)
    {
      ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkInterfaceScanEndEvent += (Reason.rsUI.Network.NetworkInterface.NetworkInterfaceScanEndHandler)handler;
    }

    internal static void AddHostScanProgressHandler(object networkInterface, object handler)
    {
      ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkHostScanProgressEvent += (Reason.rsUI.Network.NetworkInterface.NetworkHostScanProgressHandler)handler;
    }

    internal static void AddHostScanStartHandler(object networkInterface, object handler)
    {
      ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkHostScanStartEvent += (Reason.rsUI.Network.NetworkInterface.NetworkHostScanStartHandler)handler;
    }

    internal static void AddHostScanEndHandler(object networkInterface, object handler)
    {
      ((Reason.rsUI.Network.NetworkInterface)networkInterface).NetworkHostScanEndEvent += (Reason.rsUI.Network.NetworkInterface.NetworkHostScanEndHandler)handler;
    }

    internal static int MinValue(int first, int second)
    {
      return Math.Min(first, second);
    }

    /// <summary>
    /// Every EnterMonitor must be matched by an ExitMonitor on the same thread with the same
    /// object, usually in a finally block, or the lock stays held and other threads entering it
    /// block indefinitely. Monitor is reentrant, so a thread that enters twice must also exit
    /// twice.
    /// </summary>
    internal static void EnterMonitor(object lockObject)
    {
      Monitor.Enter(lockObject);
    }

    /// <summary>
    /// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold the
    /// lock on this object.
    /// </summary>
    internal static void ExitMonitor(object lockObject)
    {
      Monitor.Exit(lockObject);
    }

    /// <summary>
    /// ControlCollection.Find matches the Name property case-insensitively and returns a Control
    /// array, which is empty when nothing matches. With searchAllChildren true it also searches
    /// nested controls. A null or empty key throws ArgumentNullException.
    /// </summary>
    internal static object FindControls(object controls, object key, bool searchAllChildren)
    {
      return ((Control.ControlCollection)controls).Find((string)key, searchAllChildren);
    }

    internal static void SetControlName(object control, object name)
    {
      ((Control)control).Name = (string)name;
    }

    internal static bool IsInvokeRequired(object control)
    {
      return ((Control)control).InvokeRequired;
    }

    /// <summary>
    /// string.Concat treats any null argument as an empty string, so ConcatStrings("a", null, "b",
    /// null) gives "ab".
    /// </summary>
    internal static object ConcatStrings(object first, object second, object third, object fourth)
    {
      return string.Concat((string)first, (string)second, (string)third, (string)fourth);
    }

    internal static object GetVerticalScroll(object control)
    {
      return ((ScrollableControl)control).VerticalScroll;
    }

    internal static bool IsScrollVisible(object scroll)
    {
      return ((ScrollProperties)scroll).Visible;
    }

    /// <summary>
    /// The enumerator helpers work as a trio: call MoveNext first, read GetCurrent only after
    /// MoveNext returned true, and stop when it returns false.
    /// </summary>
    internal static object GetElementEnumerator(object elements)
    {
      return ((ArrangedElementCollection)elements).GetEnumerator();
    }

    internal static object GetCurrent(object enumerator)
    {
      return ((System.Collections.IEnumerator)enumerator).Current;
    }

    internal static int GetWidth(object control)
    {
      return ((Control)control).Width;
    }

    /// <summary>
    /// The system scroll bar width in pixels. A caller can subtract it from a width read by
    /// GetWidth and pass the result to SetWidth, for example 400 minus 17 giving 383, so that a
    /// child stays clear of a scroll bar that IsScrollVisible reports as shown.
    /// </summary>
    internal static int GetScrollBarWidth()
    {
      return SystemInformation.VerticalScrollBarWidth;
    }

    internal static void SetWidth(object control, int width)
    {
      ((Control)control).Width = width;
    }

    internal static bool MoveNext(object enumerator)
    {
      return ((System.Collections.IEnumerator)enumerator).MoveNext();
    }

    internal static object GetGraphics(object paintArgs)
    {
      return ((PaintEventArgs)paintArgs).Graphics;
    }

    internal static void PaintCommon(object target, int value)
    {
      Common.PaintBackground(target, value);
    }

    internal static void DrawLine(object graphics, object pen, int x1, int y1, int x2, int y2)
    {
      ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
    }

    internal static void ShowHelp(object first, object second, object third)
    {
      HelpManager.ShowHelp(first, second, third);
    }

    internal static int GetTop(object control)
    {
      return ((Control)control).Top;
    }

    internal static System.Net.NetworkInformation.OperationalStatus GetOperationalStatus(object networkInterface)
    {
      return ((System.Net.NetworkInformation.NetworkInterface)networkInterface).OperationalStatus;
    }

    internal static System.Net.NetworkInformation.NetworkInterfaceType GetInterfaceType(object networkInterface)
    {
      return ((System.Net.NetworkInformation.NetworkInterface)networkInterface).NetworkInterfaceType;
    }

    internal static object GetInterfaceName(object networkInterface)
    {
      return ((System.Net.NetworkInformation.NetworkInterface)networkInterface).Name;
    }

    /// <summary>
    /// Casts to the project's LinkLabel, because AllLinksColor exists only on that type. The other
    /// link colour setters accept any Windows Forms LinkLabel.
    /// </summary>
    internal static void SetAllLinksColor(object linkLabel, Color color)
    {
      ((Reason.rsUICtls.BaseControls.LinkLabel)linkLabel).AllLinksColor = color;
    }

    /// <summary>
    /// Path.GetTempPath returns a directory path that ends with a separator, so a file name can be
    /// appended directly or combined.
    /// </summary>
    internal static object GetTempPath()
    {
      return Path.GetTempPath();
    }

    internal static Guid NewGuid()
    {
      return Guid.NewGuid();
    }

    internal static object GetInterfaceXml(object networkInterface)
    {
      return ((Reason.rsUI.Network.NetworkInterface)networkInterface).asXmlDocument();
    }

    /// <summary>
    /// OuterXml includes the node's own markup and all of its descendants, so for the document from
    /// GetInterfaceXml it gives the whole tree as one string.
    /// </summary>
    internal static object GetOuterXml(object node)
    {
      return ((XmlNode)node).OuterXml;
    }

    internal static void WriteFile(object path, object content, bool append)
    {
      // Both branches create the file if it is missing and write UTF-8 without a byte order mark.
      // Append keeps the existing text, while the other branch replaces it. A missing directory
      // throws DirectoryNotFoundException.
      if (append) File.AppendAllText((string)path, (string)content); else File.WriteAllText((string)path, (string)content);
    }

    internal static void SleepFor(int milliseconds)
    {
      // Thread.Sleep blocks the calling thread, so calling it on the UI thread freezes the control
      // for that long. Zero only gives up the rest of the time slice.
      Thread.Sleep(milliseconds);
    }

    internal static bool ExecuteProcess(object fileName, object arguments, System.Diagnostics.ProcessWindowStyle windowStyle)
    {
      return ProcessesUtils.executeProcess((string)fileName, (string)arguments, windowStyle);
    }

    internal static Type TypeFromHandle(RuntimeTypeHandle handle)
    {
      return Type.GetTypeFromHandle(handle);
    }

    /// <summary>
    /// SuspendLayout calls nest, and layout stays suspended until each one has a matching resume.
    /// SuspendPanelLayout performs the same call.
    /// </summary>
    internal static void SuspendControlLayout(object control)
    {
      ((Control)control).SuspendLayout();
    }

    /// <summary>
    /// Must be followed by EndInitialize once the component's properties are set, so that the
    /// component applies them together.
    /// </summary>
    internal static void BeginInitialize(object component)
    {
      ((ISupportInitialize)component).BeginInit();
    }

    internal static void SuspendPanelLayout(object control)
    {
      ((Control)control).SuspendLayout();
    }

    internal static void SetDock(object control, DockStyle dock)
    {
      ((Control)control).Dock = dock;
    }

    internal static void SetPadding(object control, Padding padding)
    {
      ((Control)control).Padding = padding;
    }

    internal static void SetTabIndex(object control, int tabIndex)
    {
      ((Control)control).TabIndex = tabIndex;
    }

    internal static void AddPaintHandler(object control, object handler)
    {
      ((Control)control).Paint += (PaintEventHandler)handler;
    }

    internal static void SetAnchor(object control, AnchorStyles anchor)
    {
      ((Control)control).Anchor = anchor;
    }

    /// <summary>
    /// Alpha is fixed at 255, so the colour is opaque. Each component must be in the range 0 to
    /// 255, or Color.FromArgb throws ArgumentException.
    /// </summary>
    internal static Color ColorFromRgb(int red, int green, int blue)
    {
      return Color.FromArgb(red, green, blue);
    }

    internal static void SetTabStop(object control, bool tabStop)
    {
      ((Control)control).TabStop = tabStop;
    }

    internal static void AddClickHandler(object control, object handler)
    {
      ((Control)control).Click += (EventHandler)handler;
    }

    internal static void SetAutoSize(object control, bool autoSize)
    {
      ((Control)control).AutoSize = autoSize;
    }

    internal static Color GetTransparentColor()
    {
      return Color.Transparent;
    }

    internal static void SetTextAlign(object label, ContentAlignment alignment)
    {
      ((Label)label).TextAlign = alignment;
    }

    internal static void SetAutoScroll(object control, bool autoScroll)
    {
      ((ScrollableControl)control).AutoScroll = autoScroll;
    }

    internal static void SetAutoSizeMode(object panel, AutoSizeMode mode)
    {
      ((Panel)panel).AutoSizeMode = mode;
    }

    internal static void SetFlowDirection(object panel, FlowDirection direction)
    {
      ((FlowLayoutPanel)panel).FlowDirection = direction;
    }

    internal static void SetWrapContents(object panel, bool wrap)
    {
      ((FlowLayoutPanel)panel).WrapContents = wrap;
    }

    internal static void AddResizeHandler(object control, object handler)
    {
      ((Control)control).Resize += (EventHandler)handler;
    }

    internal static object GetNetworkImage()
    {
      return Resources.NetworkImage;
    }

    internal static void SetPictureImage(object pictureBox, object image)
    {
      ((PictureBox)pictureBox).Image = (Image)image;
    }

    internal static void SetPictureTabIndex(object pictureBox, int tabIndex)
    {
      ((PictureBox)pictureBox).TabIndex = tabIndex;
    }

    internal static void SetPictureTabStop(object pictureBox, bool tabStop)
    {
      ((PictureBox)pictureBox).TabStop = tabStop;
    }

    internal static Color GetBlackColor()
    {
      return Color.Black;
    }

    internal static object GetResourceObject(object resourceManager, object name)
    {
      // ResourceManager.GetObject returns null when no resource has that name, so callers receive
      // null rather than an exception.
      return ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);
    }

    internal static object GetDefaultCursor()
    {
      return Cursors.Default;
    }

    internal static void SetCursor(object control, object cursor)
    {
      ((Control)control).Cursor = (Cursor)cursor;
    }

    internal static Color GetControlTextColor()
    {
      return SystemColors.ControlText;
    }

    internal static void SetBackgroundImage(object control, object image)
    {
      ((Control)control).BackgroundImage = (Image)image;
    }

    internal static void SetBackgroundImageLayout(object control, ImageLayout layout)
    {
      ((Control)control).BackgroundImageLayout = layout;
    }

    internal static void SetActiveLinkColor(object linkLabel, Color color)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).ActiveLinkColor = color;
    }

    internal static void SetDisabledLinkColor(object linkLabel, Color color)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).DisabledLinkColor = color;
    }

    internal static void SetLinkBehavior(object linkLabel, LinkBehavior behavior)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).LinkBehavior = behavior;
    }

    internal static void SetLinkColor(object linkLabel, Color color)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).LinkColor = color;
    }

    internal static void SetLabelTabStop(object label, bool tabStop)
    {
      ((Label)label).TabStop = tabStop;
    }

    internal static void SetVisitedLinkColor(object linkLabel, Color color)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).VisitedLinkColor = color;
    }

    internal static void AddLinkClickedHandler(object linkLabel, object handler)
    {
      ((System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
    }

    internal static object GetHelpImage()
    {
      return Resources.HelpImage;
    }

    /// <summary>
    /// AutoScaleMode is defined on ContainerControl, and UserControl derives from it.
    /// </summary>
    internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
    {
      ((ContainerControl)container).AutoScaleMode = mode;
    }

    internal static object GetControls(object control)
    {
      return ((Control)control).Controls;
    }

    /// <summary>
    /// Performs the same assignment as SetControlName.
    /// </summary>
    internal static void SetName(object control, object name)
    {
      ((Control)control).Name = (string)name;
    }

    internal static void SetSize(object control, Size size)
    {
      ((Control)control).Size = size;
    }

    internal static void AddLoadHandler(object userControl, object handler)
    {
      ((UserControl)userControl).Load += (EventHandler)handler;
    }

    /// <summary>
    /// True applies any pending layout immediately. False leaves it for the next layout pass.
    /// </summary>
    internal static void ResumeControlLayout(object control, bool performLayout)
    {
      ((Control)control).ResumeLayout(performLayout);
    }

    internal static void PerformControlLayout(object control)
    {
      ((Control)control).PerformLayout();
    }

    internal static void EndInitialize(object component)
    {
      ((ISupportInitialize)component).EndInit();
    }

    internal static void ResumePanelLayout(object control, bool performLayout)
    {
      ((Control)control).ResumeLayout(performLayout);
    }

    internal static void SetHostGroupTitle(object hostGroup, object title)
    {
      ((ctlNetworkHostGroup)hostGroup).SetTitle((string)title);
    }
  }
}
