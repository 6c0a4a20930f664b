using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Programs : UserControl
    {
        /// <summary>Set once the page is disposed; the list worker then stops writing its progress text.</summary>
        bool destroy = false;

        /// <summary>Moves the progress bar (0-100); callable from the list worker.</summary>
        private void NotifyLoad(int percent)
        {
            if (IsDisposed || destroy) return;
            currentLoadPercent = percent;
            MethodInvoker set = delegate { progressBar.Progress = percent; };
            if (progressBar.InvokeRequired) progressBar.Invoke(set); else set();
        }

        /// <summary>Each program read by ProgramsManager.scanPrograms counts toward the first 40 of the bar.</summary>
        private void Programs_ProgramScanProgress(int current, int total)
        {
            UpdateLoadProgress(current, current + "/" + total, "");
        }

        /// <summary>The program's icon: from its DisplayIcon ("file,index" or a .ico), else from its uninstaller.</summary>
        private static Image GetImage(string iconPath, string filePath, bool small)
        {
            string path = iconPath.Split(',')[0].Trim('"', ' ');
            if (!File.Exists(path)) path = filePath;
            using (Icon icon = path.EndsWith(".ico", StringComparison.OrdinalIgnoreCase) ? new Icon(path, small ? 16 : 32, small ? 16 : 32) : Icon.ExtractAssociatedIcon(path))
                return icon.ToBitmap();
        }

        private static void Common_DisposeImages(ImageList.ImageCollection images)
        {
            foreach (Image image in images)
                image.Dispose();
        }

        private void htmlDetails_LinkClicked(object sender, HtmlLinkClickedEventArgs e)
        {
            ProcessesUtils.executeProcessWebBrowser(e.Link, true);
        }

        /// <summary>Shows the selected program in the details panel; its uninstaller makes Remove available.</summary>
        private void ShowSelectedProgram()
        {
            if (SelectedProgram == null) return;
            string key = SelectedProgram.ToSafeString();
            pictDetails.Image = imageListIcons.Images.ContainsKey(key) ? imageListIcons.Images[key] : null;
            htmlDetails.Text = "<b>" + SelectedProgram.DisplayName + "</b><br>" + SelectedProgram.Publisher + " " + SelectedProgram.DisplayVersion
                + (SelectedProgram.URLInfoAbout.Length > 0 ? "<br><a href=\"" + SelectedProgram.URLInfoAbout + "\">" + SelectedProgram.URLInfoAbout + "</a>" : "");
            panelDetails.Visible = true;
            cmdRemove.Visible = SelectedProgram.UninstallFilePath.Length > 0;
        }

        private void ShowProgramDetails(ProgramsManager.Program program)
        {
            SelectedProgram = program;
            BuildInfoWindow();
        }

        /// <summary>Runs the selected program's uninstaller and reloads the list once it ends.</summary>
        private void UninstallSelectedProgram()
        {
            ProgramsManager.Program program = SelectedProgram;
            if (program == null || uninstalling || loading || program.UninstallFilePath.Length == 0) return;
            uninstalling = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    using (Process p = Process.Start(new ProcessStartInfo(program.UninstallFilePath, program.UninstallArguments) { UseShellExecute = true }))
                        p?.WaitForExit();
                }
                catch (Exception ex)
                {
                    LogManager.logError("rsUI", "ctlFeature_Programs", "UninstallSelectedProgram", program.UninstallFilePath, ex);
                }
                finally
                {
                    uninstalling = false;
                }
                if (!IsDisposed) LoadListContent(null);
            });
        }

        private void menuItemUninstall_Click(object sender, EventArgs e) { UninstallSelectedProgram(); }

        private void cmdRemove_Click(object sender, EventArgs e) { UninstallSelectedProgram(); }

        private void menuItemRefresh_Click(object sender, EventArgs e)
        {
            if (!Loading) FeatureLoad();
        }

        private void ctlFeature_Programs_Load(object sender, EventArgs e)
        {
            FeatureLoad();
        }

        /// <summary>A right click selects the row under the mouse, so the menu acts on it.</summary>
        private void listViewItems_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem item = listViewItems.GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && item != null) item.Selected = true;
        }

        private void help_Click(object sender, EventArgs e)
        {
            try { HelpManager.ShowHelp(ParentForm, "Applications", "Programs"); }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Programs", "help_Click", "", ex); }
        }

        private void panelHeader_Paint(object sender, PaintEventArgs e)
        {
            try { Common.DrawHeaderLine(e.Graphics, panelHeader.Width); }
            catch { }
        }

        private void panelFooter_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (Pen pen = new Pen(ColorTable.ColorControlBorderDefault, 1))
                    e.Graphics.DrawLine(pen, 0, 0, panelFooter.Width, 0);
            }
            catch { }
        }
    }
}
