using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Forms;

namespace Reason.rsUI
{
    /// <summary>
    /// Contains some common logic used around the UI
    /// </summary>
    internal partial class Common
    {
        #region PROPERTIES

        internal static List<int> InstalledAVs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The lock makes the first load happen once even when several threads read at the
                // same time. Later calls return the same list instance, so any change a caller
                // makes to it is seen by everyone.
                lock (_InstalledAVsLock)
                {
                    // LoadInstalledAVs returns an empty list, not null, when it finds nothing or
                    // fails. An empty result is therefore cached too, and detection is not retried
                    // for the life of the process.
                    if (_InstalledAVs == null)
                        _InstalledAVs = LoadInstalledAVs();

                    return _InstalledAVs;
                }
            }
        }

        #endregion PROPERTIES

        #region METHODS

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Point GetScreenCornerLocation(bool inset)
        {
            Point p_a = new Point();

            try
            {
                // Uses the working area rather than the full bounds, so the point stays clear of
                // the taskbar. The Right and Bottom values are exclusive edges, one pixel past the
                // last usable pixel.
                p_a.Y = Screen.PrimaryScreen.WorkingArea.Bottom;
                p_a.X = Screen.PrimaryScreen.WorkingArea.Right;

                if (inset)
                {
                    // The inset pulls the corner 10 pixels inward on each axis. For a working area
                    // ending at 1920×1040, the result is (1910, 1030).
                    p_a.Y = p_a.Y - 10;
                    p_a.X = p_a.X - 10;
                }
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(DecryptString(86), DecryptString(141536), DecryptString(141594), DecryptString(116), ex); }

            // If reading the screen fails, the error is logged and the point returned is (0, 0),
            // the top-left corner, rather than an exception.
            return p_a;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Language Rules - Naming", "U2U1006:AvoidStartWithDigitOrUnderscore", Justification = "Required for uxilliary code")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetInstalledAVsString()
        {
            // Callers get an empty string when no codes are found or when building the text fails.
            string str_InstalledAVs = "";

            try
            {
                List<int> lst_i = InstalledAVs;
                // The null check guards the property value, even though the list it holds comes
                // from LoadInstalledAVs, which never returns null.
                if (lst_i != null && lst_i.Count > 0)
                {
                    // Sorts the cached list in place, so every later reader of InstalledAVs sees
                    // it in ascending order as well; the order in which products were detected is
                    // lost.
                    lst_i.Sort((jj, jjj) => jj.CompareTo(jjj));
                    foreach (int i_I in lst_i)
                        str_InstalledAVs = (String.IsNullOrEmpty(str_InstalledAVs) ? i_I.ToString() : str_InstalledAVs + DecryptString(141658) + i_I.ToString());

                    // Only trims leading commas. Since the first code is written without a
                    // separator, this has an effect only if the separator text itself begins with
                    // a comma. For codes 3, 1 and 20 the result is "1" + separator + "3" +
                    // separator + "20".
                    str_InstalledAVs = str_InstalledAVs.TrimStart(',');
                }
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(DecryptString(86), DecryptString(141536), DecryptString(141664), DecryptString(116), ex); }

            return str_InstalledAVs;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S2376:Write-only properties should not be used", Justification = "<Pending>")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<int> LoadInstalledAVs()
        {
            // The list is created before the try block, so even if detection throws partway, the
            // caller still gets a non-null list holding whatever codes were added before the
            // exception.
            List<int> lst_InstalledAVs = new List<int>();

            try
            {
                // Installed AVs (NOT SELECTED AVS)
                List<Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProduct> lst_AMProducts = Reason.rsEngine.Utilities.AntiMalwareProductUtils.getAntiMalwareProducts(false, true);
                if (lst_AMProducts != null && lst_AMProducts.Count > 0)
                {
                    foreach (Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProduct r_AMProduct in lst_AMProducts)
                    {
                        // The two Defender entries both map to code 1, so the list can hold the
                        // same code twice. The codes are not contiguous: 12, 13, 15, 17, 18 and 22
                        // are never produced. Any product name not listed here is skipped without
                        // a code.
                        if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.WindowsDefender || r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.WindowsDefender_x64)
                            lst_InstalledAVs.Add(1);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.PandaAntivirusPro)
                            lst_InstalledAVs.Add(2);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.KasperskyFamily)
                            lst_InstalledAVs.Add(3);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.FSecureAntivirus)
                            lst_InstalledAVs.Add(4);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.EScanAvServer)
                            lst_InstalledAVs.Add(5);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.SAntiVirusDesktop)
                            lst_InstalledAVs.Add(6);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.eGambit)
                            lst_InstalledAVs.Add(7);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Libperty)
                            lst_InstalledAVs.Add(8);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.FSE)
                            lst_InstalledAVs.Add(9);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.FSecureEPP)
                            lst_InstalledAVs.Add(10);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.PctAv)
                            lst_InstalledAVs.Add(11);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.SmartFence)
                            lst_InstalledAVs.Add(14);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Bisecure)
                            lst_InstalledAVs.Add(16);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Jetico)
                            lst_InstalledAVs.Add(19);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.MsseEssSmss_exe)
                            lst_InstalledAVs.Add(20);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.ClamWin)
                            lst_InstalledAVs.Add(21);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Spyware_Terminator)
                            lst_InstalledAVs.Add(23);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Kaspersky_AntiVirus_7_0)
                            lst_InstalledAVs.Add(24);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.Kaspersky_Work_Space_Security)
                            lst_InstalledAVs.Add(25);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.KasperskyAMAdminkit)
                            lst_InstalledAVs.Add(26);
                        else if (r_AMProduct.AntiMalwareProductName == Reason.rsEngine.Utilities.AntiMalwareProductUtils.AntiMalwareProductNames.WinPatrol)
                            lst_InstalledAVs.Add(27);
                    }
                }
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(DecryptString(86), DecryptString(141536), DecryptString(141678), DecryptString(116), ex); }

            return lst_InstalledAVs;
        }

        #endregion METHODS
    }
}
