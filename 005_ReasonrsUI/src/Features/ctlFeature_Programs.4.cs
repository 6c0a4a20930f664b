/*
 * Handles selection and context-menu events for the installed-programs list and turns the selected
 * program's fields (name, risk, publisher, version, size, install date, paths and links) into HTML
 * markup shown in a message box. The selection handler and the Info menu item keep the shared
 * SelectedProgram field in step with the single selected row, matching by DisplayName, before
 * building the summary or showing details. The context-menu Opening handler cancels the menu
 * unless exactly one tagged row is selected and reads SelectedProgram, so its result matches the
 * row only after the selection handler has run. Each handler catches every exception and logs it
 * through LogManager instead of letting it reach the WinForms message loop.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ProgramsManager;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Programs : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildInfoWindow()
        {
            StringBuilder strInfo = default;

            try
            {
                // With no program selected the method returns before any markup is built, so no
                // dialog appears.
                if (SelectedProgram == null)
                {
                    return;
                }

                strInfo = new StringBuilder("");

                // The name line always comes first; every later line is appended only when its
                // field passes its own check, so an empty field leaves no bare label behind.
                strInfo.Append("<p><u>Name</u>: " + SelectedProgram.DisplayName + "</p>");

                // Only the four listed risk levels add a threat line, each coloured from
                // ColorTable; any other Risks value leaves the summary without one.
                if (SelectedProgram.Risk == ScanObject.Risks.Dangerous)
                {
                    strInfo.Append("<p>> <u>Threat level</u>: <span style='color:" + ColorTable.HTMLFaceOnWhiteDangerous + ";'>" + "DANGEROUS: Highly likely malicious software!" + "</span></p>");
                }
                else if (SelectedProgram.Risk == ScanObject.Risks.Suspicious)
                {
                    strInfo.Append("<p>> <u>Threat level</u>: <span style='color:" + ColorTable.HTMLFaceOnWhiteSuspicious + ";'>" + "SUSPICIOUS: Possibly malicious software!" + "</span></p>");
                }
                else if (SelectedProgram.Risk == ScanObject.Risks.Unusual)
                {
                    strInfo.Append("<p>> <u>Threat level</u>: <span style='color:" + ColorTable.HTMLFaceOnWhiteUnusual + ";'>" + "UNUSUAL: Unusual software!" + "</span></p>");
                }
                else if (SelectedProgram.Risk == ScanObject.Risks.Unknown)
                {
                    strInfo.Append("<p><u>Threat level</u>: <span style='color:" + ColorTable.HTMLFaceOnWhiteUnknown + @";'>" + @"Unknown" + @"</span></p>");
                }

                if (SelectedProgram.Publisher.Length > 0)
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Publisher" + "</u></span>: " + SelectedProgram.Publisher + "</p>");
                }

                if (SelectedProgram.DisplayVersion.Length > 0)
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Version" + "</u></span>: " + SelectedProgram.DisplayVersion + "</p>");
                }

                // EstimatedSize is multiplied by 1024 before SizeHumanString formats it, so a
                // stored 2048 becomes 2097152; a size of zero or below is left out.
                if (SelectedProgram.EstimatedSize > 0)
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Size" + "</u></span>: " + ((SelectedProgram.EstimatedSize * 1024).SizeHumanString()) + "</p>");
                }

                // The install date is shown only when it is later than ten years before the
                // current moment, which also drops DateTime.MinValue; a program dated eleven years
                // ago gets no line.
                if (SelectedProgram.InstallDate > DateTime.Now.AddYears(-10))
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Installed on" + "</u></span>: " + (SelectedProgram.InstallDate.ToShortDateString()) + "</p>");
                }

                if (SelectedProgram.InstallLocation.Length > 0)
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Location" + "</u></span>: " + SelectedProgram.InstallLocation + "</p>");
                }

                if (SelectedProgram.UninstallString.Length > 0)
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Uninstall" + "</u></span>: " + SelectedProgram.UninstallString + "</p>");
                }

                if (SelectedProgram.URLInfoAbout.Length > 5 && SelectedProgram.URLInfoAbout.Contains("."))
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Link" + "</u></span>: <a href=\"" + (SelectedProgram.URLInfoAbout.StartsWith("http") ? SelectedProgram.URLInfoAbout : "http://" + SelectedProgram.URLInfoAbout) + "\">" + SelectedProgram.URLInfoAbout + "</a></p>");
                }

                // Same handling as the about link, except the update link must exceed six
                // characters, so a six-character value with a dot is skipped here though it would
                // pass the about-link check.
                if (SelectedProgram.URLUpdateInfo.Length > 6 && SelectedProgram.URLUpdateInfo.Contains("."))
                {
                    strInfo.Append("<p><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";'><u>" + "Update link" + "</u></span>: <a href=\"" + (SelectedProgram.URLUpdateInfo.StartsWith("http") ? SelectedProgram.URLUpdateInfo : "http://" + SelectedProgram.URLUpdateInfo) + "\">" + SelectedProgram.URLUpdateInfo + "</a></p>");
                }

                // The markup is passed to frmMain.ShowMessageBox with FindForm() as owner, so the dialog
                // is modal to the hosting form; FindForm() returns null when the control is not
                // yet on a form.
                frmMain.ShowMessageBox(FindForm(), strInfo.ToString(), @"Program information", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            catch (Exception e)
            {
                // Failures are logged rather than rethrown, so an error while building the summary
                // ends with no dialog but leaves the control usable.
                LogManager.logError("rsUI", "ctlFeature_Programs", "BuildInfoWindow", "ERROR 03", e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contextMenu1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sFileName = default;

            try
            {
                // The menu is cancelled unless exactly one row is selected and that row carries a
                // Tag; the Tag's type is not checked here.
                if (listViewItems.SelectedItems == null)
                {
                    e.Cancel = true;
                    return;
                }

                if (listViewItems.SelectedItems.Count != 1)
                {
                    e.Cancel = true;
                    return;
                }

                if (listViewItems.SelectedItems[0].Tag == null)
                {
                    e.Cancel = true;
                    return;
                }

                // Reads SelectedProgram rather than the row's Tag; the uninstall file path is the
                // fallback when there is no executable path.
                sFileName = SelectedProgram.ExeFilePath;
                if (sFileName.Length == 0)
                {
                    sFileName = SelectedProgram.UninstallFilePath;
                }

                if (sFileName.Trim().Contains(@""))
                {
                    sFileName = "";
                }

                menuItemViewLocation.Visible = (sFileName.Length > 0);
            }
            catch (Exception f)
            {
                // An exception here leaves e.Cancel unchanged, so the menu still opens after the
                // error is logged.
                LogManager.logError("rsUI", "ctlFeature_Programs", "contextMenu1_Opening", "ERROR 04", f);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void listViewItems_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // These four guards return silently unless exactly one row is selected and its Tag
                // is a ProgramsManager.Program.
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }

                if (listViewItems.SelectedItems.Count != 1)
                {
                    return;
                }

                if (listViewItems.SelectedItems[0].Tag == null)
                {
                    return;
                }

                if (!(listViewItems.SelectedItems[0].Tag is ProgramsManager.Program))
                {
                    return;
                }

                // Programs are matched by DisplayName: the field and the detail view change only
                // when the name differs, so a different program with the same name keeps the
                // earlier object.
                if (((ProgramsManager.Program)listViewItems.SelectedItems[0].Tag).DisplayName != SelectedProgram.DisplayName)
                {
                    SelectedProgram = (ProgramsManager.Program)listViewItems.SelectedItems[0].Tag;
                    ShowSelectedProgram();
                }

                // Runs on every qualifying selection change, including reselecting the current
                // program, so each one opens the modal summary.
                BuildInfoWindow();
            }
            catch (Exception f)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "listViewItems_SelectionChanged", "ERROR 02", f);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItem_Info_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }

                if (listViewItems.SelectedItems.Count != 1)
                {
                    return;
                }

                if (listViewItems.SelectedItems[0].Tag == null)
                {
                    return;
                }

                if (!(listViewItems.SelectedItems[0].Tag is ProgramsManager.Program))
                {
                    return;
                }

                if (((ProgramsManager.Program)listViewItems.SelectedItems[0].Tag).DisplayName != SelectedProgram.DisplayName)
                {
                    SelectedProgram = (ProgramsManager.Program)listViewItems.SelectedItems[0].Tag;
                    ShowSelectedProgram();
                }

                // ShowProgramDetails gets the row's Tag directly, which is the same object as
                // SelectedProgram unless the two only shared a DisplayName.
                ShowProgramDetails((ProgramsManager.Program)listViewItems.SelectedItems[0].Tag);
            }
            catch (Exception f)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "menuItem_Info_Click", "ERROR 02", f);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuItem_ViewItemLocation_Click(object sender, EventArgs e)
        {
            string FilePath = default;

            try
            {
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }

                if (listViewItems.SelectedItems.Count != 1)
                {
                    return;
                }

                if (listViewItems.SelectedItems[0].Tag == null)
                {
                    return;
                }

                if (!(listViewItems.SelectedItems[0].Tag is ProgramsManager.Program))
                {
                    return;
                }

                if (((ProgramsManager.Program)listViewItems.SelectedItems[0].Tag).DisplayName != SelectedProgram.DisplayName)
                {
                    // SelectedProgram is updated here without calling ShowSelectedProgram, so this
                    // menu action does not refresh the detail view.
                    SelectedProgram = (ProgramsManager.Program)listViewItems.SelectedItems[0].Tag;
                }

                // The executable path is preferred and the uninstall file path is the fallback;
                // when both are empty nothing is started.
                FilePath = SelectedProgram.ExeFilePath;
                if (FilePath.Length == 0)
                {
                    FilePath = SelectedProgram.UninstallFilePath;
                }

                if (FilePath.Length <= 0)
                {
                    return;
                }

                // explorer.exe with /select opens the containing folder with the file highlighted;
                // the path is wrapped in quotes so spaces in it do not split the argument.
                Process.Start(new ProcessStartInfo("explorer.exe", "/select,\"" + FilePath + "\"") { WindowStyle = ProcessWindowStyle.Normal });
            }
            catch (Exception f)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "menuItem_ViewItemLocation_Click", "ERROR 03", f);
            }
        }
    }
}
