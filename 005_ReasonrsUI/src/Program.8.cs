/*
 * Shows modal message boxes for the UI, either as a local frmMessageBox or, when a notification id
 * is given and the internet is reachable, as HTML fetched from a notification page and shown in
 * frmMessageBoxDynamic. When no owner is passed, the static main form ofrmMain becomes the owner
 * and is first restored from minimized, through Invoke when the caller is off its UI thread.
 * DialogMessage tries the HTML path and falls back to the private MessageBoxShow, which hands the
 * box to the main form or shows one itself. MessageBoxDynamicEnd shows its box on a thread-pool
 * thread so the caller does not wait. Failures are caught and logged through LogManager, and
 * methods that return a result then give DialogResult.Abort.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Reason.rsUI.Properties;
using System.Drawing;
using Reason.rsEngine;
using Microsoft.Win32.TaskScheduler;
using System.Security.AccessControl;
using Reason.rsEngine.Tasks;
using Reason.rsEngine.Encryption;
using Reason.rsUI.ServiceWCF;
using Reason.rsUtils;
using Reason.rsUtils.UtilsADM;

namespace Reason.rsUI
{
    static partial class Program
    {
        #region private static DialogResult MessageBoxShow

        /// <summary>
        /// Returns the button the user pressed. The owner picks the path: the main form shows the
        /// box itself, no owner gives a screen-centred topmost box, and any other owner gives a box
        /// centred on that owner.
        /// </summary>
        private static DialogResult MessageBoxShow(IWin32Window owner, string text, string caption,
                                            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
                                            MessageBoxIcon icon, bool risk,
                                            string buttonOKText, int buttonOKWidth, int delayMilliseconds, Image image)
        {
            // Abort is what the caller gets if anything below throws, because the catch only logs
            // and falls through to the return.
            DialogResult retVal = DialogResult.Abort;
            MethodInvoker oMethodInvokerNoArgs = null;
            #region PARAMETER SETTING
            try
            {
                // With no owner, the main form is used when it exists, so the box is not left
                // floating without a parent.
                if (owner == null)
                {
                    try
                    {
                        if (ofrmMain != null)
                        {
                            // The window state may only be changed on the thread that created the
                            // form, so off-thread callers go through Invoke, which blocks until
                            // the delegate has run.
                            if (ofrmMain.InvokeRequired)
                                ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                                {
                                    if (ofrmMain.WindowState == FormWindowState.Minimized)
                                        ofrmMain.WindowState = FormWindowState.Maximized;
                                });
                            else if (ofrmMain.WindowState == FormWindowState.Minimized)
                                ofrmMain.WindowState = FormWindowState.Maximized;

                            // If ofrmMain is null, owner stays null and the screen-centred branch
                            // below is taken.
                            owner = ofrmMain;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteLog("Program", "Primo Main", "MessageBoxShow", "Owner IsNull", e);
                    }
                }
                #endregion

                #region ShowMessageBox
                // This branch is also taken when the fallback above set owner to ofrmMain. Here
                // the call goes to ofrmMain rather than to the owner instance.
                if (owner is frmMain)
                {
                    // Unlike the Invoke path, the direct path sets Maximized even when the form
                    // was not minimized.
                    if (ofrmMain.InvokeRequired)
                        ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                        {
                            if (ofrmMain.WindowState == FormWindowState.Minimized)
                                ofrmMain.WindowState = FormWindowState.Maximized;
                        });
                    else
                        ofrmMain.WindowState = FormWindowState.Maximized;

                    retVal = ofrmMain.MessageBoxShow(text, caption, buttons, defaultButton,
                                                                icon, risk, buttonOKText, buttonOKWidth, delayMilliseconds, image);
                }
                else if (owner == null)
                {
                    // The form is disposed by the using block once ShowDialog returns, so its
                    // result must be read inside the block.
                    using (frmMessageBox frm = new frmMessageBox(text, caption, buttons, defaultButton, icon, risk,
                                                                 buttonOKText, buttonOKWidth, delayMilliseconds, image))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;

                        // TopMost keeps an ownerless box from opening behind other windows.
                        frm.TopMost = true;

                        retVal = frm.ShowDialog();
                    }
                }
                else
                {
                    using (frmMessageBox frm = new frmMessageBox(text, caption, buttons, defaultButton, icon, risk,
                                                                 buttonOKText, buttonOKWidth, delayMilliseconds, image))
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;

                        frm.TopMost = true;

                        // Passing the owner makes the box modal to that window, which is what lets
                        // CenterParent centre it.
                        retVal = frm.ShowDialog(owner);
                    }
                }
                #endregion

            }
            catch (Exception e)
            {
                LogManager.WriteLog("Program", "Primo Main", "MessageBoxShow", null, e);
            }
            return retVal;
        }

        /// <summary>
        /// Despite its name, this overload shows nothing itself and returns no result. It forwards
        /// to MessageBoxDynamicEnd with an empty OK text, zero widths and no image, so the box runs
        /// on a pool thread and the caller is not blocked.
        /// </summary>
        internal static void MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, 
            MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk, int delayMilliseconds)
        {
            Program.MessageBoxDynamicEnd(owner, text, caption, buttons, defaultButton, icon, risk, delayMilliseconds, "", 0, 0, null);
        }

        #endregion

        #region MessageBoxDynamicEnd

        /// <summary>
        /// Fire-and-forget: it returns as soon as the work item is queued. The owner and width
        /// arguments are not passed on to the form.
        /// </summary>
        internal static void MessageBoxDynamicEnd(IWin32Window owner, string text, string caption,
                                            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
                                            MessageBoxIcon icon, bool risk,
                                            int delayMilliseconds, string buttonOKText, int buttonOKWidth, int width, Image image)
        {
            #region frmMessageBox
            try
            {
                // The lambda captures all the arguments, so the pool thread builds the form with
                // the values given at call time.
                WaitCallback oWaitCallback = new WaitCallback((object stateInfo) =>
                    {
                        frmMessageBoxDynamicEnd oMessageBox = new frmMessageBoxDynamicEnd(text, caption, buttons, defaultButton,
                                                    icon, risk, buttonOKText, buttonOKWidth, delayMilliseconds, image);
                        // ShowDialog is called without an owner, so this box is not tied to any
                        // open window.
                        oMessageBox.ShowDialog();
                    });

                ThreadPool.QueueUserWorkItem(oWaitCallback);
            }
            catch (Exception e)
            {
                // The catch covers only building and queuing the callback, not what happens later
                // on the pool thread.
                LogManager.WriteLog("Program", "Primo Main", "MessageBoxDynamicEnd", null, e);
            }
            #endregion
        }

        #endregion

        #region internal static bool IsOpenMessageBoxDynamic()

        /// <summary>
        /// Reports whether any open form is a frmMessageBox or derives from it, and stops at the
        /// first match.
        /// </summary>
        internal static bool IsOpenMessageBoxDynamic()
        {
            bool retVal = false;
            try
            {
                // If the open-forms collection changes while it is being enumerated, the exception
                // is caught and logged, and false is returned.
                foreach (Form form in Application.OpenForms)
                    if (form is frmMessageBox)
                    {
                        retVal = true;
                        break;
                    }
            }
            catch (Exception e)
            {
                LogManager.WriteLog("Program", "Primo Main", "IsOpenMessageBoxDynamic", null, e);
            }
            return retVal;
        }

        #endregion

        #region MessageBoxDynamicBegin

        /// <summary>
        /// Starts a named single-threaded-apartment thread whose delegate only checks
        /// IsOpenMessageBoxDynamic. None of the message arguments are used.
        /// </summary>
        internal static void MessageBoxDynamicBegin(IWin32Window owner, string messageID,
            string defaulttext, string caption,
            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
            MessageBoxIcon icon, bool risk,
            string buttonOKText, int buttonOKWidth)
        {
            Thread th;
            try
            {
                ThreadStart threadDelegate = delegate
                {
                    if (!Program.IsOpenMessageBoxDynamic())
                    {
                    }
                };

                th = new Thread(threadDelegate);
                th.Name = "MessageBoxDynamicBegin";
                th.SetApartmentState(ApartmentState.STA);
                th.Start();

            }
            catch (Exception e)
            {
                LogManager.WriteLog("Program", "Primo Main", "MessageBoxDynamicBegin", null, e);
            }
        }
        #endregion
        
        #region DialogResult DialogResult

        /// <summary>
        /// Prefers the server notification: when messageID is non-empty, the internet is reachable
        /// and the page returns content, that HTML is shown. Otherwise it shows the plain text
        /// through the private MessageBoxShow with no delay and no image.
        /// </summary>
        private static DialogResult DialogMessage(IWin32Window owner, string messageID, string text, string caption,
            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
            MessageBoxIcon icon, bool risk,
             string buttonOKText, int buttonOKWidth)
        {
            // Stays Abort when the HTML form is shown inside an Invoke that fails, or when any
            // step throws, since the catch falls through to the final return.
            DialogResult retVal = DialogResult.Abort;
            MethodInvoker oMethodInvokerNoArgs = null;

            #region PARAMETER SETTING

            #region HTML
            try
            {
                // A null messageID throws on Length; the catch logs it and Abort is returned, so
                // the plain-text fallback is not shown.
                if (messageID.Length != 0 && ClientPAFUtils.CheckInternet())
                {
                    // The query string carries the user, company, language code, executing
                    // assembly version, notification id, current operator fields and database
                    // connection settings. Null operator fields are sent as the literal text
                    // "null" so every parameter is present.
                    string requireStrUri = "http://notifications.example/AdminSH/NotificationsViewer.aspx?UserName="
                        + SmartHeartManager.userName
                        + "&CompanyName=" + SmartHeartManager.companyName.Trim()
                        + "&Reserved=" + SmartHeartManager.reserved
                        + "&CompanyID=" + SmartHeartManager.companyID
                        + "&UserIdentity=" + SmartHeartManager.userIdentity
                        + "&LanguageCode=" + System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName
                        + "&rsUIVersion=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
                        + "&NotificationID=" + messageID
                        + "&OpID=" + OperatorBMK.GetCurrentOpID()
                        + "&SqlIP=" + SettingsManager.dbServerIP.ToString()
                        + "&SqlPort=" + SettingsManager.dbServerPort.ToString()
                        + "&SqlUser=" + SettingsManager.dbServerUserName
                        + "&SqlPwd=" + SettingsManager.dbServerPassword
                        + "&IdReferenceDevice=" + SettingsManager.getReferenceODDevice()
                        + "&CserBLL=" + (AzioneDao.cserBLL == null ? "null" : AzioneDao.cserBLL)
                        + "&OpInit=" + (OperatorBMK.opCorrenteIniziali == null ? "null" : OperatorBMK.opCorrenteIniziali)
                        + "&OpCode=" + (OperatorBMK.codOpCorrente == null ? "null" : OperatorBMK.codOpCorrente)
                        + "&OpCompleteName=" + (OperatorBMK.nameOpCorrente == null ? "null" : OperatorBMK.nameOpCorrente)
                        + "&IdTipoRuolo=" + (OperatorBMK.idTipoRuoloCorrente == null ? "null" : OperatorBMK.idTipoRuoloCorrente)
                        + "&IdRuolo=" + (OperatorBMK.idRuoloCorrente == null ? "null" : OperatorBMK.idRuoloCorrente)
                        + "&CodSost=" + (OperatorBMK.codSostCorrente == null ? "null" : OperatorBMK.codSostCorrente)
                        + "&TaskNumber=" + SettingsManager.getTaskNumber().ToString();

                    // An empty string from the fetch sends control to the plain-text fallback
                    // below.
                    string html = Reason.rsEngine.Utilities.NetUtils.getWebPageContent(new Uri(requireStrUri), "", null);

                    if (html.Length != 0)
                    {
                        //forzo il layout delle pagine HTML 
                        int width = 0;
                        int height = 0;

                        // The page can set the dialog size with markers inside the HTML. When
                        // either marker is missing, width and height stay 0 and are passed as 0.
                        if (html.IndexOf("x=") != -1 && html.IndexOf("y=") != -1)
                        {
                            // Takes the text from seven characters after the first "x=" up to the
                            // first ";". A non-numeric value leaves width at 0, but a ";" before
                            // that start gives a negative length, and that throw ends up in the
                            // outer catch.
                            int.TryParse(html.Substring(html.IndexOf("x=") + 7, html.IndexOf(";") - (html.IndexOf("x=") + 7)), out width);
                            // Same for height, starting eight characters after the first "y=" and
                            // ending at the first "@@".
                            int.TryParse(html.Substring(html.IndexOf("y=") + 8, html.IndexOf("@@") - (html.IndexOf("y=") + 8)), out height);
                        }

                        #region frmMessageBoxDynamicNetResult
                        // Same owner fallback as in MessageBoxShow: the main form, restored from
                        // minimized, becomes the owner when one exists.
                        if (owner == null)
                        {
                            try
                            {
                                if (ofrmMain != null)
                                {
                                    if (ofrmMain.InvokeRequired)
                                        ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                                        {
                                            if (ofrmMain.WindowState == FormWindowState.Minimized)
                                                ofrmMain.WindowState = FormWindowState.Maximized;
                                        });
                                    else if (ofrmMain.WindowState == FormWindowState.Minimized)
                                        ofrmMain.WindowState = FormWindowState.Maximized;

                                    owner = ofrmMain;
                                }
                            }
                            catch (Exception e)
                            {
                                LogManager.WriteLog("Program", "Primo Main", "MessageBoxDynamicBegin", "Owner IsNull", e);
                            }
                        }

                        if (owner is frmMain)
                        {
                            if (ofrmMain.InvokeRequired)
                                ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                                {
                                    if (ofrmMain.WindowState == FormWindowState.Minimized)
                                        ofrmMain.WindowState = FormWindowState.Maximized;
                                });
                            else
                                ofrmMain.WindowState = FormWindowState.Maximized;

                            // The main form displays the HTML itself and returns the button the
                            // user pressed.
                            retVal = ofrmMain.MessageBoxDynamicShow(messageID, html, width, height);
                        }
                        else if (owner == null)
                        {
                            // Reached when there is still no owner. Off the UI thread, the form is
                            // created and shown inside Invoke so it belongs to the main form's
                            // thread. retVal is read after Invoke returns, because Invoke waits
                            // for the delegate to finish.
                            if (ofrmMain.InvokeRequired)
                            {
                                ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                                {
                                    frmMessageBoxDynamic frm = new frmMessageBoxDynamic(messageID, html, width, height);
                                    if (frm != null)
                                    {
                                        frm.StartPosition = FormStartPosition.CenterParent;

                                        // TopMost is set only while the application has at least
                                        // one open form.
                                        if (System.Windows.Forms.Application.OpenForms.Count > 0)
                                            frm.TopMost = true;

                                        retVal = frm.ShowDialog();
                                    }
                                });
                            }
                            else
                            {
                                // On the UI thread, the using block disposes the form after
                                // ShowDialog returns.
                                using (frmMessageBoxDynamic frm = new frmMessageBoxDynamic(messageID, html, width, height))
                                {
                                    frm.StartPosition = FormStartPosition.CenterParent;

                                    frm.TopMost = true;

                                    retVal = frm.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // Any other owner: the same Invoke-or-direct split as above, but shown
                            // modal to that owner.
                            if (ofrmMain.InvokeRequired)
                            {
                                ofrmMain.Invoke(oMethodInvokerNoArgs = delegate
                                {
                                    frmMessageBoxDynamic frm = new frmMessageBoxDynamic(messageID, html, width, height);
                                    if (frm != null)
                                    {
                                        frm.StartPosition = FormStartPosition.CenterParent;

                                        if (System.Windows.Forms.Application.OpenForms.Count > 0)
                                            frm.TopMost = true;

                                        retVal = frm.ShowDialog(owner);
                                    }
                                });
                            }
                            else
                            {
                                using (frmMessageBoxDynamic frm = new frmMessageBoxDynamic(messageID, html, width, height))
                                {
                                    frm.StartPosition = FormStartPosition.CenterParent;

                                    frm.TopMost = true;

                                    retVal = frm.ShowDialog(owner);
                                }
                            }
                        }

                        #endregion
                        // Returns here so the HTML result is not replaced by the plain-text
                        // fallback.
                        return retVal;
                    }
                    else
                        return Program.MessageBoxShow(owner, text, caption, buttons, defaultButton, icon, risk, buttonOKText, buttonOKWidth, 0, null);
                }
                else
                    return Program.MessageBoxShow(owner, text, caption, buttons, defaultButton, icon, risk, buttonOKText, buttonOKWidth, 0, null);
            }
            catch (Exception e)
            {
                // Catches failures in the fetch, the size parsing and the display, then falls
                // through to return Abort.
                LogManager.WriteLog("Program", "Primo Main", "DialogMessage", null, e);
            }
            #endregion

            #endregion
            return retVal;
        }

        #endregion
        
    }
}
