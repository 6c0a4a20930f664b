/*
 * Handles the action button (lnkAction) of an ASEP item: it keeps the button at the control's
 * top-right corner, swaps its image and tooltip by DefaultActionType on hover, and dispatches
 * clicks. A click goes to RemoveASEPObject for quarantine or remove, to DisableASEP or EnableASEP,
 * or shows an information message when DefaultActionType is zero. Disable and enable share the
 * isdisabling and isenabling flags. Each asks the user to confirm, sets its flag, shows a working
 * image, pumps messages so that image paints, and then queues SetOperation on a thread pool
 * thread. While either flag is set, RemoveASEPObject, DisableASEP and EnableASEP all return at
 * once.
 */
using System;
using Reason.rsEngine;
using Reason;
using System.Windows.Forms;
using Reason.rsUICtls;
using System.Threading;
using static Reason.rsEngine.ScanManager;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Reason.rsUI
{
    internal partial class ASEP : UserControl
    {
        /// <summary>
        /// Re-anchors the action picture whenever the control moves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ASEP_Move(object sender, EventArgs e)
        {
            MoveActionPicture();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MoveActionPicture()
        {
            try
            {
                // Keeps an 18-pixel margin from the right and top edges. For example, Width 400
                // and a 24-pixel-wide link give a location of (358, 18). Any exception is
                // swallowed.
                if (lnkAction != null)
                    lnkAction.Location = new Point(this.Width - lnkAction.Width - 18, 18);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveFromParent()
        {
            try
            {
                // The flag is set before the refresh is requested, so the repaint that follows
                // already sees it.
                markedHide = true;
                // Controls may only be touched on their creating thread, so a call from another
                // thread is marshalled through Invoke. An InvalidOperationException from this is
                // ignored, and any other error is logged.
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.Refresh();
                    });
                else
                    this.Refresh();
            }
            catch (InvalidOperationException) { }
            catch (Exception ex)
            { LogManager.logError("ASEP", "Error while executing: Refresh", "0", "", ex); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void lnkAction_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hover images: Quarantine and Remove share "asepremoveext", EnableQurantine and
                // EnableASEP share "asep_enableqrtn", and DisableASEP and the zero value use
                // "asepdisableext". Any other value leaves the image unchanged.
                if (DefaultActionType == DefaultActionTypes.Quarantine)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepremoveext");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.EnableQurantine)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asep_enableqrtn");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.Remove)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepremoveext");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.DisableASEP || DefaultActionType == 0)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepdisableext");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.EnableASEP)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asep_enableqrtn");
                    return;
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void lnkAction_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is built only once, on the first mouse leave. Its text is chosen
                // from the action type and object state at that moment and never updated
                // afterwards, because toolTip is no longer null. The Disabled-plus-DisableASEP
                // test must stay ahead of the plain DisableASEP test, or a disabled object would
                // get the disable text instead of the enable text. A zero action type gets no
                // tooltip text.
                if (toolTip == null)
                {
                    toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
                    if (DefaultActionType == DefaultActionTypes.Quarantine)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_QRTN_TRS"));
                    else if (DefaultActionType == DefaultActionTypes.Remove)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_REMOVE_TRS"));
                    else if (oASEPObject.State == ASEPObject.States.Disabled && DefaultActionType == DefaultActionTypes.DisableASEP)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_ENABLE_TRS"));
                    else if (DefaultActionType == DefaultActionTypes.DisableASEP)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_TRS"));
                    else if (DefaultActionType == DefaultActionTypes.EnableASEP)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_ENABLE_TRS"));
                    else if (DefaultActionType == DefaultActionTypes.EnableQurantine)
                        toolTip.SetToolTip(lnkAction, Program.oResourceManager.GetString("MSG_ASEP_ACTION_ENABLE_TRS"));
                }

                // Restores the non-hover image. Both enable variants use "asepenable", and both
                // removal variants use "asepremove".
                if (DefaultActionType == DefaultActionTypes.Quarantine)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepremove");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.Remove)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepremove");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.DisableASEP || DefaultActionType == 0)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepdisable");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.EnableASEP)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepenable");
                    return;
                }
                else if (DefaultActionType == DefaultActionTypes.EnableQurantine)
                {
                    lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepenable");
                    return;
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void lnkAction_Click(object sender, EventArgs e)
        {
            // Quarantine passes false and Remove passes true to RemoveASEPObject, which changes
            // only the wording of the confirmation. EnableQurantine has no branch here, so
            // clicking in that state does nothing.
            if (DefaultActionType == DefaultActionTypes.Quarantine)
            {
                RemoveASEPObject(false);
                return;
            }
            else if (DefaultActionType == DefaultActionTypes.Remove)
            {
                RemoveASEPObject(true);
                return;
            }
            else if (DefaultActionType == DefaultActionTypes.DisableASEP)
            {
                DisableASEP();
                return;
            }
            else if (DefaultActionType == DefaultActionTypes.EnableASEP)
            {
                EnableASEP();
                return;
            }
            else if (DefaultActionType == 0)
            {
                // The zero action type means no action is offered, so the click only explains why.
                // A disabled object gets the enable error. Otherwise the protected-item message is
                // shown, with the reboot text filled in only when the file is WFPProtected and an
                // empty string otherwise.
                if (oASEPObject.State == ASEPObject.States.Disabled)
                    Program.showMessage(this.TopLevelControl, String.Format(Program.oResourceManager.GetString("MSG_ERROR_ENABLE_ASEP_TRS"),
                        Header), String.Format(Program.oResourceManager.GetString("MSG_TITLE_ERROR_TRS"), Header), MessageBoxButtons.OK,
                        MessageBoxDefaultButton.Button1, MessageBoxIcon.Information);
                else
                    Program.showMessage(this.TopLevelControl, String.Format(Program.oResourceManager.GetString("MSG_ERROR_REMOVE_ASEP_PROTECTED_TRS"),
                        Header, oASEPObject.FileObject.WFPProtected ? Program.oResourceManager.GetString("MSG_REBOOT_ERROR_TRS") : ""),
                        String.Format(Program.oResourceManager.GetString("MSG_TITLE_ERROR_TRS"), Header), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                        MessageBoxIcon.Information);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveASEPObject(bool remove)
        {
            try
            {
                // Refuses to act while a disable or enable queued on the thread pool is still
                // pending.
                if (isdisabling)
                    return;
                else if (isenabling)
                    return;

                // The remove flag picks which restart-required action string fills the second
                // placeholder. No is the default button, so the user must choose Yes explicitly
                // before anything is removed.
                if (Program.showMessage(this.TopLevelControl, String.Format(Program.oResourceManager.GetString("MSG_RESTART_REQUIRED_ASEP_TRS"),
                    Header, remove ? Program.oResourceManager.GetString("MSG_RESTART_REQUIRED_ACTION_EXECUTED_TRS") : Program.oResourceManager.GetString("MSG_RESTART_REQUIRED_ACTION_EXECUTION_TRS"),
                    Header), String.Format(Program.oResourceManager.GetString("MSG_TITLE_RESTART_REQUIRED_TRS"), Header),
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ((ASEPSection)this.Parent).RemoveObject(this);
                    // The item leaves its section and is marked hidden before the quarantine call,
                    // so the list updates even if quarantining throws. Such an exception is only
                    // logged.
                    this.RemoveFromParent();

                    // The detection name falls back in steps. If the file object or its scan
                    // object is missing, the name starts as an empty string, its length is 0, and
                    // the item's Header is used instead.
                    ScanDetectionObject oSDO = new ScanDetectionObject(oASEPObject.FilePath);
                    oSDO.Risk = oASEPObject.Risk;
                    oSDO.DetectionName = oASEPObject.FileObject != null && oASEPObject.FileObject.ScanObject != null
                        ? oASEPObject.FileObject.ScanObject.DetectionName : "";
                    if (oSDO.DetectionName.Length == 0)
                        oSDO.DetectionName = this.Header;
                    ScanManager.Quarantine.quarantineObject(oSDO, false);
                }
            }
            catch (Exception ex)
            { LogManager.logError("ASEP", "Error while executing: RemoveASEPObject", "0", "", ex); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DisableASEP()
        {
            try
            {
                if (isdisabling)
                    return;
                else if (isenabling)
                    return;

                if (Program.showMessage(this.TopLevelControl, String.Format(Program.oResourceManager.GetString("CONFIRM_DISABLE_ASEP_TRS"),
                    Header, ColorTable.HTMLFaceOnWhiteLight, Header), String.Format(Program.oResourceManager.GetString("MSG_TITLE_CONFIRMATION_TRS"), Header),
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Collapsing before the flag is set means the item repaints in its working
                    // state at its collapsed size.
                    if (IsExpanded)
                        Collapse();

                    // The flag is set on the UI thread before any work is queued, so a second
                    // click is rejected by the guard above. Invalidate, the new image, DoEvents
                    // and Update together paint the working state before the background work
                    // starts.
                    isdisabling = true;
                    this.Invalidate();

                    if (lnkAction != null)
                        lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepworking");

                    Application.DoEvents();
                    this.Update();

                    // SetOperation runs on a thread pool thread, so anything it does to controls
                    // has to be marshalled back to the UI thread, as RemoveFromParent does.
                    ThreadPool.QueueUserWorkItem(delegate { SetOperation(); });
                }
            }
            catch (Exception ex)
            { LogManager.logError("ASEP", "Error while executing: DisableASEP", "0", "", ex); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EnableASEP()
        {
            try
            {
                // Same guard as DisableASEP, so only one enable or disable can be pending at a
                // time.
                if (isdisabling)
                    return;
                else if (isenabling)
                    return;

                // Unlike the disable confirmation, this message formats only Header and has no
                // color argument. No is again the default button.
                if (Program.showMessage(this.TopLevelControl, String.Format(Program.oResourceManager.GetString("CONFIRM_ENABLE_ASEP_TRS"),
                    Header), String.Format(Program.oResourceManager.GetString("MSG_TITLE_CONFIRMATION_TRS"), Header),
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (IsExpanded)
                        Collapse();

                    // Mirrors DisableASEP: collapse, set the enabling flag, paint the working
                    // image, then hand off to the same SetOperation on the thread pool.
                    isenabling = true;
                    this.Invalidate();

                    if (lnkAction != null)
                        lnkAction.Image = (Image)Program.oResourceManager.GetObject("asepworking");

                    Application.DoEvents();
                    this.Update();

                    ThreadPool.QueueUserWorkItem(delegate { SetOperation(); });
                }
            }
            catch (Exception ex)
            { LogManager.logError("ASEP", "Error while executing: EnableASEP", "0", "", ex); }
        }
    }
}
