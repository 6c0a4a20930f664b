using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// One history page of the reports (scans, protection or removals): the history entries of the given
    /// types, newest first, one row each with its date and its details. The three keys name the page's
    /// sub heading and its two column headings.
    /// </summary>
    internal class ctlFeature_Reports_Details : UserControl
    {
        private readonly Label lblHeader = new Label(), lblSubHeader = new Label();
        private readonly Reason.rsUICtls.BaseControls.ListView listViewItems = new Reason.rsUICtls.BaseControls.ListView();

        internal ctlFeature_Reports_Details(List<HistoryManager.HistoryObject.HistoryTypes> historyTypes, string menuName, string title, string label1Key, string heading1Key, string heading2Key)
        {
            try
            {
                DoubleBuffered = true;
                BackColor = Color.White;
                Padding = new Padding(20, 15, 20, 15);
                lblHeader.Text = title;
                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Dock = DockStyle.Top;
                lblHeader.Height = 36;
                lblSubHeader.Font = FontTable.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblSubHeader.Dock = DockStyle.Top;
                lblSubHeader.Height = 28;
                listViewItems.Dock = DockStyle.Fill;
                listViewItems.BorderStyle = BorderStyle.None;
                listViewItems.Font = FontTable.FontDefault;
                listViewItems.Columns.Add(LanguageManager.GetString(heading1Key, "Date"), 150);
                listViewItems.Columns.Add(LanguageManager.GetString(heading2Key, "Details"), 380);

                List<HistoryManager.HistoryObject> history = HistoryManager.GetHistory(historyTypes);
                foreach (HistoryManager.HistoryObject item in history.OrderByDescending(h => h.Date))
                {
                    string details = string.Join(" - ", new[] { item.Data1, item.Data2, item.Data3 }.Where(d => d.Length > 0));
                    listViewItems.Items.Add(new ListViewItem(new[] { item.Date.ToString("g"), details.Length > 0 ? details : item.HistoryType.ToString() }));
                }
                lblSubHeader.Text = LanguageManager.GetString(label1Key, "") + " " + menuName + ": " + history.Count;

                Controls.Add(listViewItems);
                Controls.Add(lblSubHeader);
                Controls.Add(lblHeader);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Reports_Details", "ctlFeature_Reports_Details", title, ex);
            }
        }
    }
}
