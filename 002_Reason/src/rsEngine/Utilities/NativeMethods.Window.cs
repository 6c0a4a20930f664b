using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Reason.rsEngine.Utilities
{
    /// <summary>
    /// The window messages the desktop program sends, done with WinForms instead of user32 (which Mono lacks):
    /// WM_NCLBUTTONDOWN with HTCAPTION drags the window with the mouse until the left button is let go.
    /// </summary>
    internal static partial class NativeMethods
    {
        internal const uint WM_NCLBUTTONDOWN = 0xA1;
        internal const int HTCAPTION = 2;

        /// <summary>The results of the Windows calls the restart and recovery registration makes.</summary>
        internal enum HResult { Ok = 0, False = 1, Invalid = unchecked((int)0x80070057), E_FAIL = unchecked((int)0x80004005) }

        /// <summary>The window drag below follows the mouse itself, so no capture has to be given up.</summary>
        internal static bool ReleaseCapture() => true;

        /// <summary>Handles WM_NCLBUTTONDOWN/HTCAPTION (drags the window of hWnd); 0 for any other message.</summary>
        internal static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Form form = Control.FromHandle(hWnd) as Form ?? Control.FromHandle(hWnd)?.FindForm();
            if (msg != WM_NCLBUTTONDOWN || wParam.ToInt32() != HTCAPTION || form == null) return IntPtr.Zero;
            Point start = Cursor.Position, origin = form.Location;
            while ((Control.MouseButtons & MouseButtons.Left) != 0 && !form.IsDisposed)
            {
                form.Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return IntPtr.Zero;
        }

        /// <summary>Edit-control messages with a text (EM_SETCUEBANNER): WinForms' TextBox has no cue banner, so
        /// nothing is set and 0 (not handled) comes back.</summary>
        internal static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, string lParam) => IntPtr.Zero;

        /// <summary>Brings the window of hWnd to the front and activates it; false when there is no such window.</summary>
        internal static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null) return false;
            form.BringToFront();
            form.Activate();
            return true;
        }
    }
}
