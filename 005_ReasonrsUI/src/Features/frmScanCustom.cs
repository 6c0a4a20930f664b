using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The custom scan picker: the machine's folders with a check box each. GetScanPaths gives the ticked folders
    /// once the user chose Scan, and an empty list when the dialog was cancelled.
    /// </summary>
    internal class frmScanCustom : Form
    {
        private readonly Reason.rsUICtls.BaseControls.FolderBrowser folderBrowser = new Reason.rsUICtls.BaseControls.FolderBrowser { Dock = DockStyle.Fill, MultiSelect = true };
        private readonly Reason.rsUICtls.BaseControls.Button cmdScan = new Reason.rsUICtls.BaseControls.Button(), cmdCancel = new Reason.rsUICtls.BaseControls.Button();

        internal frmScanCustom()
        {
            Text = LanguageManager.GetString("UI_INTERFACE_SCANCUSTOM_TITLE", "Custom Scan");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            BackColor = Color.White;
            Font = FontTable.FontDefault;
            ClientSize = new Size(420, 460);
            Label lblHeader = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(12, 10, 0, 0), ForeColor = ColorTable.ColorFaceOnWhiteDefault,
                Text = LanguageManager.GetString("UI_INTERFACE_SCANCUSTOM_HEADER", "Select the folders to scan") };
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 50 };
            cmdScan.Text = LanguageManager.GetString("UI_INTERFACE_SCANCUSTOM_SCAN", "Scan");
            cmdCancel.Text = LanguageManager.GetString("UI_INTERFACE_SCANCUSTOM_CANCEL", "Cancel");
            cmdCancel.setButtonCancel();
            cmdScan.SetBounds(196, 10, 100, 30);
            cmdCancel.SetBounds(306, 10, 100, 30);
            cmdScan.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
            panelButtons.Controls.AddRange(new Control[] { cmdScan, cmdCancel });
            Controls.Add(folderBrowser);
            Controls.Add(panelButtons);
            Controls.Add(lblHeader);
            AcceptButton = cmdScan;
            CancelButton = cmdCancel;
        }

        internal List<string> GetScanPaths()
        {
            return DialogResult == DialogResult.OK ? folderBrowser.SelectedFolders : new List<string>();
        }
    }
}
