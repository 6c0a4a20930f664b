/*
 * Queues a scan request for a path as a value under a per-user registry key and, if the value is
 * still there after about three seconds, starts the Reason executable to run the scan. The
 * registry value named after the normalized path is the state shared with whatever consumes the
 * queue. The object parameter fits thread and thread-pool callback signatures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Reason;
using Reason.rsScan;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Microsoft.Win32;

namespace Reason.rsScan
{
    class Scanner
    {
        internal static string REGISTRYSCANQUEUE = "SOFTWARE\\Reason\\QueUpdate";
        internal static RegistryKey REGISTRYSCANQUEUEHIVE = Registry.CurrentUser;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunScanQueue(object o)
        {
            // This method launches the rsScan application and starts the scan
            bool UAC = false;
            Process p;
            ProcessStartInfo si;
            try
            {
                // A null argument or a non-string argument throws here and is logged by the catch.
                if (((string)o).Length < 4)
                {
                    return;
                }
                // Lowercasing and stripping quotes make "\"C:\\A.DOC\"" and "c:\\a.doc" the same
                // value name, so one path is queued only once.
                o = ((string)o).ToLower().TrimEnd(new char[] { '"' }).TrimStart(new char[] { '"' });

                // Queue the item in the registry unless it is already queued
                if (!RegistryUtils.RegistryValueExists(REGISTRYSCANQUEUEHIVE, REGISTRYSCANQUEUE, o.ToString()))
                {
                    RegistryUtils.SetRegistryValue(REGISTRYSCANQUEUEHIVE, REGISTRYSCANQUEUE, o.ToString(), DateTime.Now.Ticks.ToString());
                }

                // Two 1.5-second waits let a running scanner delete the value first; a new process
                // starts only if the value survives both checks.
                System.Threading.Thread.Sleep(1500);
                if (!RegistryUtils.RegistryValueExists(REGISTRYSCANQUEUEHIVE, REGISTRYSCANQUEUE, o.ToString()))
                    return; // The queued item was already picked up

                System.Threading.Thread.Sleep(1500);
                if (!RegistryUtils.RegistryValueExists(REGISTRYSCANQUEUEHIVE, REGISTRYSCANQUEUE, o.ToString()))
                    return; // The queued item was already picked up

                if (Program.HasAdminPrivledges)
                {
                    UAC = true;
                }

                p = new Process();
                si = new ProcessStartInfo();
                si.FileName = Program.ReasonPath;
                si.Arguments = LookupString(790);
                si.ErrorDialog = false;
                si.WindowStyle = ProcessWindowStyle.Normal;
                if (UAC)
                {
                    // The runas verb asks the shell to start the child elevated when this process
                    // already has admin rights.
                    si.Verb = "runas";
                }
                p.StartInfo = si;
                p.Start();
                // Dispose frees only this handle; the started process keeps running.
                p.Dispose();
            }
            catch (Exception MyException)
            {
                // Any failure, including a failed launch, is logged and swallowed.
                LogManager.logError("Scanner", "MyDocShowFullWindow", "e8b2a766-21f1-45af-b1c7-247cedac8bd8", "Module:ReasonVSTO", MyException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string LookupString(int id)
        {
            return (string)global::Strings.StringTable.obTWD4sLqH(id);
        }
    }
}
