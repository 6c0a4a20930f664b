using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The quarantine page of the reports: every quarantined file (its original path, detection and date),
    /// newest first; the checked ones can be restored to their place or deleted for good.
    /// </summary>
    internal class ctlFeature_Quarantine : UserControl
    {
        private readonly Label lblHeader = new Label();
        private readonly Reason.rsUICtls.BaseControls.ListView listViewItems = new Reason.rsUICtls.BaseControls.ListView();
        private readonly Reason.rsUICtls.BaseControls.Panel panelFooter = new Reason.rsUICtls.BaseControls.Panel();
        private readonly Reason.rsUICtls.BaseControls.Button cmdRestore = new Reason.rsUICtls.BaseControls.Button(), cmdDelete = new Reason.rsUICtls.BaseControls.Button();

        internal ctlFeature_Quarantine()
        {
            try
            {
                DoubleBuffered = true;
                BackColor = Color.White;
                Padding = new Padding(20, 15, 20, 15);
                lblHeader.Text = LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_TITLE", "Quarantine");
                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Dock = DockStyle.Top;
                lblHeader.Height = 40;
                listViewItems.Dock = DockStyle.Fill;
                listViewItems.BorderStyle = BorderStyle.None;
                listViewItems.CheckBoxes = true;
                listViewItems.ColumnIndexCheckBox = 0;
                listViewItems.Font = FontTable.FontDefault;
                listViewItems.Columns.Add(LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_HEADING1", "File"), 300);
                listViewItems.Columns.Add(LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_HEADING2", "Detection"), 130);
                listViewItems.Columns.Add(LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_HEADING3", "Date"), 110);
                panelFooter.Dock = DockStyle.Bottom;
                panelFooter.Height = 46;
                foreach (var cmd in new[] { cmdDelete, cmdRestore })
                {
                    cmd.Font = FontTable.FontButton;
                    cmd.Size = new Size(120, 32);
                    cmd.Dock = DockStyle.Right;
                    panelFooter.Controls.Add(cmd);
                }
                cmdRestore.Text = LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_RESTORE", "Restore");
                cmdDelete.Text = LanguageManager.GetString("UI_INTERFACE_REPORT_QUARANTINE_DELETE", "Delete");
                cmdRestore.Click += (s, e) => handleChecked(true);
                cmdDelete.Click += (s, e) => handleChecked(false);
                Controls.Add(listViewItems);
                Controls.Add(panelFooter);
                Controls.Add(lblHeader);
                loadItems();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Quarantine", "ctlFeature_Quarantine", "", ex);
            }
        }

        private void loadItems()
        {
            listViewItems.Items.Clear();
            foreach (Quarantine.QuarantineItem item in Quarantine.getQuarantineItems().OrderByDescending(i => i.Date))
                listViewItems.Items.Add(new ListViewItem(new[] { item.FilePath, item.DetectionName, item.Date.ToString("g") }) { Tag = item });
            cmdRestore.Enabled = cmdDelete.Enabled = listViewItems.Items.Count > 0;
        }

        /// <summary>Restores (restore) or deletes the checked items, then lists what is left.</summary>
        private void handleChecked(bool restore)
        {
            try
            {
                foreach (ListViewItem row in listViewItems.CheckedItems)
                {
                    Quarantine.QuarantineItem item = (Quarantine.QuarantineItem)row.Tag;
                    if (!(restore ? Quarantine.restoreItem(item) : Quarantine.deleteItem(item)))
                        LogManager.logError("rsUI", "ctlFeature_Quarantine", restore ? "restoreItem" : "deleteItem", item.FilePath, null);
                }
                loadItems();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Quarantine", "handleChecked", "", ex);
            }
        }
    }
}
