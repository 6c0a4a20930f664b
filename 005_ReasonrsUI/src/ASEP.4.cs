/*
 * Backs one startup-entry row: link clicks from the embedded HTML renderer are turned into actions
 * on the shared oASEPObject, such as adding it to the exclusions, opening a lookup or removal web
 * page, or opening the registry editor. Disabling and restoring run on a worker thread, update the
 * object's QuarantineGUID and State, then marshal back to the UI thread with Invoke to swap the
 * action icon and tooltip and refill the row. Every action catches its own exceptions and logs
 * them with a distinct code instead of letting them escape the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsUtils.EventLogManager;
using Reason.rsUICtls;
using static Reason.rsEngine.Exclusions;
using Reason.rsEngine.Utilities;
using Microsoft.Win32.TaskScheduler;
using System.Web;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    internal partial class ASEP : UserControl
    {
        #region Form

        #region Events

        /// <summary>
        /// The link matching LinkEntry opens straight in the browser; every other link is a command
        /// word compared case-insensitively, and unrecognised words do nothing.
        /// </summary>
        private void HtmlRenderer_LinkClicked(object sender, Reason.rsUICtls.HtmlRenderer.Core.Entities.HtmlLinkClickedEventArgs args)
        {
            try
            {
                if (args.Link == LinkEntry)
                {
                    ProcessesUtils.executeProcessWebBrowser(args.Link, true);
                }
                else if (args.Link.Equals("enable", StringComparison.OrdinalIgnoreCase))
                {
                    // The "enable" command opens the online lookup page for the entry.
                    OpenOnlineInfo();
                }
                else if (args.Link.Equals("changedata", StringComparison.OrdinalIgnoreCase) == true)
                {
                    ChangeData();
                }
                else if (args.Link.Equals("delete", StringComparison.OrdinalIgnoreCase))
                {
                    DeleteEntry();
                }
                else if (args.Link.Equals("openkey", StringComparison.OrdinalIgnoreCase))
                {
                    OpenKey();
                }
                else if (args.Link.Equals("details", StringComparison.OrdinalIgnoreCase))
                {
                    ShowDetails();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failing action never propagates out of the
                // renderer's click event.
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W11", "Form_HtmlRenderer_LinkClicked", e);
            }
        }

        internal void OpenKey()
        {
            try
            {
                // FilePath is wrapped in quotes so a path containing spaces reaches regedit as a
                // single argument.
                ProcessesUtils.executeProcess("regedit.exe", "/m /e \"" + oASEPObject.FilePath + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W12", "HtmlRenderer_LinkOpenKeyClicked", e);
            }
        }

        internal void ChangeData()
        {
            try
            {
                // The default button is No, so pressing Enter declines the change.
                if (Manager.ShowMsgBox(FindForm(), "Do you want to change the data of \"" + Path.GetFileName(oASEPObject.FilePath) + "\"?", "Change data", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    // Add to exceptions
                    addExclusion(new Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.System, oASEPObject.FilePath));

                    // Notify
                    Program.ShowNotification(Path.GetFileName(oASEPObject.FilePath) + " has been added to the exclusions", 5000);

                    // Refresh ASEP
                    ((ASEPSection)Parent).Fill(GetSelected());

                    // Event log
                    addQueuedEventLog(new EventLog(EventLog.UK2270, Environment.ExpandEnvironmentVariables(oASEPObject.FilePath), "Change data", string.Empty));
                }
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W13", "HtmlRenderer_LinkOpenKeyChangeDataClicked", e);
            }
        }

        /// <summary>
        /// Marks the entry as excluded and drops its risk to Normal in memory, then repaints this
        /// row only, without refilling the parent section.
        /// </summary>
        internal void IgnoreRisk()
        {
            try
            {
                // Add to exceptions
                addExclusion(new Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.System, oASEPObject.FilePath));

                // Notify
                Program.ShowNotification(Path.GetFileName(oASEPObject.FilePath) + " will no longer be reported", 5000);

                // Disable risk
                oASEPObject.Risk = ScanObject.Risks.Normal;

                // Refresh
                Refresh();

                // Event log
                addQueuedEventLog(new EventLog(EventLog.UK2270, Environment.ExpandEnvironmentVariables(oASEPObject.FilePath), "Exclusion added", string.Empty));
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W14", "HtmlRenderer_LinkOpenKeyDisableClicked", e);
            }
        }

        /// <summary>
        /// The section refresh here uses Fill(null) on this control rather than refilling the
        /// parent ASEPSection as ChangeData does.
        /// </summary>
        internal void DeleteEntry()
        {
            try
            {
                // The inner try keeps a failure in the confirmation or exclusion step from
                // skipping the removal page below, which opens whether the user answers Yes or No.
                try
                {
                    if (Manager.ShowMsgBox(FindForm(), "Do you want to delete \"" + oASEPObject.DisplayName + "\"?", "Delete", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes)
                    {
                        // Add to exceptions
                        addExclusion(new Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.System, oASEPObject.FilePath));

                        // Notify
                        Program.ShowNotification(oASEPObject.DisplayName + " has been added to the exclusions", 5000);

                        // Refresh ASEP
                        Fill(null);

                        // Refresh
                        Refresh();

                        // Event log
                        addQueuedEventLog(new EventLog(EventLog.UK2270, Environment.ExpandEnvironmentVariables(oASEPObject.FilePath), "Exclusion added", string.Empty));
                    }
                }
                catch (Exception e)
                {
                    LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W15", "HtmlRenderer_LinkOpenKeyDeleteClicked_Confirm", e);
                }

                // Open web page
                ProcessesUtils.executeProcessWebBrowser(GetRemovalUrl(Environment.ExpandEnvironmentVariables(oASEPObject.FilePath)), true);
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W15", "HtmlRenderer_LinkOpenKeyDeleteClicked", e);
            }
        }

        /// <summary>
        /// The path is expanded first so environment variables such as %SystemRoot% are resolved
        /// before the lookup URL is built.
        /// </summary>
        internal void OpenOnlineInfo()
        {
            try
            {
                // Open web page
                ProcessesUtils.executeProcessWebBrowser(GetLookupUrl(Environment.ExpandEnvironmentVariables(oASEPObject.FilePath)), true);
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W16", "HtmlRenderer_LinkOpenKeyQuarantineClicked", e);
            }
        }

        internal void ShowDetails()
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Lays out the row at a fixed 608 by 75 pixels with scaling turned off, white background
        /// and no margin.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ASEP";
            this.Size = new System.Drawing.Size(608, 75);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Two entries count as the same when id, DisplayName and Data1 all match; for example,
        /// equal id and name but a different Data1 give false.
        /// </summary>
        bool IsSame(ASEPObject oASEPObject)
        {
            return this.oASEPObject.id == oASEPObject.id && this.oASEPObject.DisplayName == oASEPObject.DisplayName && this.oASEPObject.Data1 == oASEPObject.Data1;
        }

        void UpdateControl()
        {
            Update();
        }

        /// <summary>
        /// Takes an unused Object argument so it can serve as a thread start callback. A fresh GUID
        /// is stored before quarantining, because RestoreASEPThread later passes the same
        /// QuarantineGUID to restoreQuarantine.
        /// </summary>
        void DisableASEPThread(Object obj)
        {
            try
            {
                // Move ASEP to quarantine
                oASEPObject.QuarantineGUID = Guid.NewGuid().ToString();
                // Task entries with at least one linked service are quarantined through their
                // first service with startup mode Disabled; all other entries go through
                // quarantineASEP as a one-item list.
                if (oASEPObject.ASEP == ASEPReader.ASEP_TASKS && oASEPObject.ResourceObjectServices.Count > 0) ASEPQuarantine.quarantineService(oASEPObject.QuarantineGUID, ASEPReader.ASEP_TASKS, oASEPObject.FilePath, oASEPObject.ResourceObjectServices[0].ServiceName, oASEPObject.ResourceObjectServices[0], ServiceUtils.ServiceStartupModes.Disabled);
                else ASEPQuarantine.quarantineASEP(oASEPObject.QuarantineGUID, oASEPObject.FilePath, oASEPObject.ASEP, new List<ASEPObject> { oASEPObject }, false);

                // Event log
                addQueuedEventLog(new EventLog(EventLog.UK2401, Environment.ExpandEnvironmentVariables(oASEPObject.FilePath), string.Empty, "Quarantined"));

                // Notify
                Program.ShowNotification(Header + " has been disabled", 5000);

                Thread.Sleep(500);

                // Toggle button
                isdisabling = false;
                // State is set to Done before Invoke so the refill in SetDisabledState already
                // sees the entry as disabled.
                oASEPObject.State = ASEPObject.States.Done;
                // Invoke blocks this worker until the UI thread has run SetDisabledState; if the
                // control's handle is gone it throws InvalidOperationException, which the empty
                // catch swallows, so no alert is raised in that case.
                Invoke(new MethodInvoker(SetDisabledState));

                // Alert
                AlertManager.AddAlert(AlertManager.AlertTypes.GenericDefault, "The startup entry (" + Reason.rsEngine.ASEP.getASEPDisplayName(oASEPObject.ASEP) + ") \"" + Header + "\" has been disabled.");
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W02", "DisableASEPThread", e);
            }
        }

        void SetDisabledState()
        {
            // Each control is null-checked. After a disable the action link shows the restore icon
            // and an "Enable" tooltip.
            if (lnkAction != null) lnkAction.Image = Program.oResourceManager.GetObject("ms_restore_x16_vs2015") as Image;
            if (lnkAction != null && toolTip != null) toolTip.SetToolTip(lnkAction, "Enable");
            Fill(null);
            Invalidate();
        }

        /// <summary>
        /// Undoes DisableASEPThread using the QuarantineGUID it stored, then clears that GUID so a
        /// later disable starts from a new one.
        /// </summary>
        void RestoreASEPThread(Object obj)
        {
            try
            {
                // Restore from quarantine
                ASEPQuarantine.restoreQuarantine(oASEPObject.QuarantineGUID);

                // Event log
                addQueuedEventLog(new EventLog(EventLog.UK2401, Environment.ExpandEnvironmentVariables(oASEPObject.FilePath), string.Empty, string.Empty));

                // Notify
                Program.ShowNotification(Path.GetFileName(oASEPObject.FilePath) + " has been enabled", 5000);

                // Toggle button
                isenabling = false;

                // Remove disable reason
                oASEPObject.QuarantineGUID = string.Empty;
                // State returns to Undone before Invoke, mirroring the order used when disabling.
                oASEPObject.State = ASEPObject.States.Undone;
                // As in the disable path, a missing handle ends the method silently through the
                // InvalidOperationException catch.
                Invoke(new MethodInvoker(SetEnabledState));
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception e)
            {
                LogManager.Log(LogManager.TYPE_ERROR, "ASEP", "W04", "RestoreASEPThread", e);
            }
        }

        /// <summary>
        /// Mirror of SetDisabledState: restores the stop icon and a "Disable" tooltip, then refills
        /// and repaints the row.
        /// </summary>
        void SetEnabledState()
        {
            if (lnkAction != null) lnkAction.Image = Program.oResourceManager.GetObject("ms_stop_x16") as Image;
            if (lnkAction != null && toolTip != null) toolTip.SetToolTip(lnkAction, "Disable");
            Fill(null);
            Invalidate();
        }

        #endregion

        #endregion
    }
}
