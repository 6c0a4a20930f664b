/*
 * Handles a background delete request, removes a file after dealing with every process that has it
 * open, and keeps a running total stored under the key "6ChrTotalFiles". BackgroundDelete_DoWork
 * reads the item from its event argument, runs two checks on it, and marks the argument when
 * either check succeeds. DeleteProtectedFile works through the process IDs tied to a path, then
 * passes the path to three calls in a fixed order and records an event entry. AddTotalFiles and
 * GetTotalFiles share the stored total: AddTotalFiles reads it, adds to it and writes it back, and
 * GetTotalFiles only reads it.
 */
using Microsoft.Win32.TaskScheduler;
using Reason;
using Reason.rsEngine;
using Reason.rsEngine.Repositories;
using Reason.rsEngine.Utilities;
using static Reason.rsUtils.EventLogManager;
using rsUI.Classes;
using rsUI.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Automation;
using System.Windows.Forms;
using System.Xml.XPath;
using static Reason.rsUI.Program;

namespace Reason.rsUI
{
    internal static partial class Program
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void BackgroundDelete_DoWork(object sender, object e)
        {
            string status = default;

            try
            {
                // No work is done while HJQ4MCBD5XMuq0gBvEFo returns a positive value.
                if (HJQ4MCBD5XMuq0gBvEFo() > 0L)
                    return;

                if (qL1nbcBDdHSJHQlhOMBv(e) == null)
                    return;

                // A true result marks the argument through YZ1fCFBD360gdowhBgNQ, but the method
                // then goes on to statusKernel, so the argument can be marked twice.
                if (B338PKBHz07SGUQUHf4G(qL1nbcBDdHSJHQlhOMBv(e), false))
                {
                    YZ1fCFBD360gdowhBgNQ(e, true);

                    if (Manager.DebugMode)
                        jcmVXWBHlsGTeMFrQ5td(WINDOWSUI_NAME, zOasy9BHfTBEHYq99g07(H7BfKdBrzVk0b4H0DD4D(460808), ((FileObject)qL1nbcBDdHSJHQlhOMBv(e)).FilePath, H7BfKdBrzVk0b4H0DD4D(136098)));
                }

                status = string.Empty;

                // statusKernel fills status with the text for the debug log; when it returns
                // false, the method ends without marking the argument a second time.
                if (!statusKernel(qL1nbcBDdHSJHQlhOMBv(e), out status))
                    return;

                YZ1fCFBD360gdowhBgNQ(e, true);

                if (Manager.DebugMode)
                    jcmVXWBHlsGTeMFrQ5td(WINDOWSUI_NAME, aRql1FBHtfcJNtkm32Tw(new[] { (string)H7BfKdBrzVk0b4H0DD4D(460958), ((FileObject)qL1nbcBDdHSJHQlhOMBv(e)).FilePath, (string)H7BfKdBrzVk0b4H0DD4D(183820), status, (string)H7BfKdBrzVk0b4H0DD4D(136098) }));
            }
            catch (Exception ex)
            {
                // Failures are logged under BackgroundDelete_Name instead of being thrown to the
                // caller.
                bIAHHwBHRQ7ZaajZaVr2(WINDOWSUI_NAME, Exceptions_LogFile_Errors, BackgroundDelete_Name, "unknown", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteProtectedFile(object filePath, object processName, object fileName)
        {
            try
            {
                List<int> intList = ProcessesUtils.getPIDsFromFilePath((string)filePath);

                if (yQYEPaBDTcHxkjm97SEg(intList) > 0)
                {
                    // Every listed process ID goes to k1qmVNBDHgUqoAY81jDX, and
                    // W9BFvQBDrNgnZoAd50Ap is called first only for IDs that fail the
                    // xWLVenBDNpE8mmfZ7PPd check.
                    foreach (int key in intList)
                    {
                        if (!xWLVenBDNpE8mmfZ7PPd(key))
                            W9BFvQBDrNgnZoAd50Ap(key);

                        k1qmVNBDHgUqoAY81jDX(key);
                    }
                }

                // These three calls on the path run only after the process loop has finished.
                ufjpmRBDKkG975mORrho(filePath);

                Cdqu1fBDIbnsVKWX6RlL(filePath, 720);

                DqUslmBDjrAhK7nRXEiF(filePath, 43000);

                // This inner try means a failure to write the event entry is ignored and does not
                // reach the outer error log.
                try { iQlTqmBDDU3dX1kGZdN7(new EventLog(Exceptions_LogFile_FileDeleted, (string)HJLfs3BDmrTt5t2JXool(filePath), (string)fileName, (string)processName, Exceptions_LogFile_FileDeletedRetry, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, (string)DGOM2BBD7MVQEQN2i0sr(), (string)ISs3O5BDCmQKAvWW6xdA()), true); }
                catch { }
            }
            catch (Exception ex)
            {
                bIAHHwBHRQ7ZaajZaVr2(WINDOWSUI_NAME, Exceptions_LogFile_Errors, ErrorsReport.WLB9oX4Ukr99iawsBVKi, "unknown", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTotalFiles(int number)
        {
            try
            {
                // The stored total is read with 0 as the first argument to M3x9MZBDLx1F4itflq9t.
                int _6ChrTotalFiles = M3x9MZBDLx1F4itflq9t(0, XMFBDeBDfhd0MTdemmFH("6ChrTotalFiles"));

                _6ChrTotalFiles += number;

                // A sum of zero or less is never written. With 3 stored and number -5, the sum is
                // -2, so the stored value stays 3.
                if (_6ChrTotalFiles <= 0)
                    return;

                ncF2aVBHPxH4UYAg0AQn("6ChrTotalFiles", _6ChrTotalFiles);
            }
            catch (Exception ex)
            {
                bIAHHwBHRQ7ZaajZaVr2(WINDOWSUI_NAME, Exceptions_LogFile_Errors, ErrorsReport.zQfoETBRON1skscW4B2o, "unknown", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTotalFiles()
        {
            // If the read throws, the error is logged and 0 is returned.
            int _6ChrTotalFiles = 0;

            try
            {
                _6ChrTotalFiles = M3x9MZBDLx1F4itflq9t(0, XMFBDeBDfhd0MTdemmFH("6ChrTotalFiles"));
            }
            catch (Exception ex)
            {
                bIAHHwBHRQ7ZaajZaVr2(WINDOWSUI_NAME, Exceptions_LogFile_Errors, ErrorsReport.J6hB4TT5qUl9Er7YP1RR, "unknown", ex);
            }

            return _6ChrTotalFiles;
        }
    }
}
